#!/usr/bin/env python3
"""Stand-in for the log upload service that Obrotro.Backend.CIS uploads to, over HTTPS on
127.0.0.1. POST /feeds/api/bundle/?size=N answers {"id": ID}; POST
/feeds/api/upload_raw_chunk/?id=ID&offset=N stores the request body at that offset of the file
STORE/ID and answers {"status": "stored"}; an unknown id or a bad request is an HTTP error.

Usage: upload_service.py CERT KEY STORE PORT_FILE   (listens on a free port, written to PORT_FILE)
"""
import http.server
import json
import os
import ssl
import sys
import threading
import urllib.parse
import uuid

cert, key, store, port_file = sys.argv[1:5]
sizes = {}
lock = threading.Lock()


class Handler(http.server.BaseHTTPRequestHandler):
    def reply(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            data = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0], 16)
                if size == 0:
                    self.rfile.readline()
                    return data
                data += self.rfile.read(size)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get("Content-Length", 0)))

    def do_POST(self):
        url = urllib.parse.urlparse(self.path)
        query = dict(urllib.parse.parse_qsl(url.query))
        body = self.body()
        try:
            if url.path == "/feeds/api/bundle/":
                upload_id = uuid.uuid4().hex
                with lock:
                    sizes[upload_id] = int(query["size"])
                    open(os.path.join(store, upload_id), "wb").close()
                self.reply(200, {"id": upload_id})
            elif url.path == "/feeds/api/upload_raw_chunk/":
                upload_id, offset = query["id"], int(query["offset"])
                with lock:
                    if upload_id not in sizes:
                        return self.reply(404, {"status": "unknown id"})
                    if offset + len(body) > sizes[upload_id]:
                        return self.reply(400, {"status": "past the end"})
                    with open(os.path.join(store, upload_id), "r+b") as file:
                        file.seek(offset)
                        file.write(body)
                self.reply(200, {"status": "stored"})
            else:
                self.reply(404, {"status": "not found"})
        except (KeyError, ValueError):
            self.reply(400, {"status": "bad request"})

    def log_message(self, format, *args):
        sys.stderr.write("upload_service: " + (format % args) + "\n")


server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
os.makedirs(store, exist_ok=True)
with open(port_file + ".tmp", "w") as file:
    file.write(str(server.server_address[1]))
os.rename(port_file + ".tmp", port_file)
server.serve_forever()
