# Source this to start the upload stand-in (upload_service.py) for this shell: it makes a
# certificate for localhost, trusts it for Mono in a temporary HOME (cert-sync --user), starts
# the server and exports UPLOAD_SITE (localhost:PORT), UPLOAD_STORE and UPLOAD_SERVICE_PID.
# Uploaded files land in $UPLOAD_STORE, named by upload id.
upload_dir=$(mktemp -d)
export HOME="$upload_dir/home"
mkdir -p "$HOME"
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=localhost \
    -addext subjectAltName=DNS:localhost -keyout "$upload_dir/key.pem" -out "$upload_dir/cert.pem" 2>/dev/null
cert-sync --quiet --user "$upload_dir/cert.pem" >/dev/null
export UPLOAD_STORE="$upload_dir/store"
python3 "$(dirname "${BASH_SOURCE[0]}")/upload_service.py" "$upload_dir/cert.pem" "$upload_dir/key.pem" \
    "$UPLOAD_STORE" "$upload_dir/port" &
export UPLOAD_SERVICE_PID=$!
for _ in $(seq 50); do [ -f "$upload_dir/port" ] && break; sleep 0.1; done
export UPLOAD_SITE="localhost:$(cat "$upload_dir/port")"
