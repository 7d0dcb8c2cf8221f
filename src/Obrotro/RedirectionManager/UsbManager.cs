/*
 * Keeps one named-pipe conversation with the session's USB channel, and handles every request
 * together with its answer lines under one lock. The constructor starts a background thread that
 * asks the engine callbacks for the channel, has them create a pipe, connects to it, and only then
 * marks the manager active and raises a status change. Until then, and after the pipe is lost,
 * requests return null, so the device list is empty and connect or disconnect report false;
 * nothing here reopens the channel. A lost pipe closes the manager and raises OnStopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Obrotro.DesktopViewer.PrefUI;
using Obrotro.RedirectionManager.COM;

namespace Obrotro.RedirectionManager
{
    /// <summary>
    /// Talks to the session's USB virtual channel over a pipe the engine opens for it. One text
    /// line per request: "LIST" answers "id&lt;TAB&gt;0|1&lt;TAB&gt;name" per device and then "END";
    /// "CONNECT id" and "DISCONNECT id" answer "OK" or "ERROR text".
    /// </summary>
    public class UsbManager : RedirectionManagerBase, IUsbManager
    {
        private const string ChannelName = "CTXGUSB";

        private readonly InteropCallback callbacks;
        /// <summary>
        /// Guards the pipe, reader and writer, and keeps the lines of a LIST answer from mixing
        /// with another request.
        /// </summary>
        private readonly object sync = new object();
        private NamedPipeClientStream pipe;
        private StreamReader reader;
        private StreamWriter writer;
        /// <summary>
        /// Volatile, so IsActive and the check in Request see a close made on another thread.
        /// </summary>
        private volatile bool active;

        public UsbManager(uint sessionId, InteropCallback callbacks) : base(sessionId)
        {
            this.callbacks = callbacks;
            // A background thread does not keep the process alive; the constructor returns before
            // the channel is open.
            new Thread(OpenChannel) { IsBackground = true, Name = "USB channel" }.Start();
        }

        public bool IsActive()
        {
            return active;
        }

        /// <summary>
        /// The session's devices, each checked when connected; none while the channel is closed.
        /// </summary>
        public List<DeviceDialogItem> GetDevices()
        {
            var devices = new List<DeviceDialogItem>();
            lock (sync)
            {
                string line = Request("LIST");
                while (line != null && line != "END")
                {
                    // Splitting into at most 3 parts keeps tabs inside the name:
                    // "3<TAB>1<TAB>Key<TAB>pad" gives id 3, connected, with the name
                    // "Key<TAB>pad".
                    string[] fields = line.Split(new[] { '\t' }, 3);
                    // Lines with fewer fields or a non-numeric id are skipped, and reading
                    // continues.
                    if (fields.Length == 3 && int.TryParse(fields[0], out int id))
                    {
                        devices.Add(new DeviceDialogItem { Id = id, IsChecked = fields[1] == "1", Name = fields[2] });
                    }
                    // A null here means the pipe was lost; the devices read so far are returned.
                    line = ReadLine();
                }
            }
            return devices;
        }

        public bool ConnectDevice(int id)
        {
            return SetDeviceState("CONNECT", id);
        }

        public bool DisconnectDevice(int id)
        {
            return SetDeviceState("DISCONNECT", id);
        }

        internal override void Stop()
        {
            Close();
            base.Stop();
        }

        private bool SetDeviceState(string command, int id)
        {
            string reply;
            lock (sync)
            {
                reply = Request(command + " " + id);
            }
            LogHelper.TraceMessage("UsbManager::{0} {1} : {2}", command, id, reply);
            // A null reply from a closed channel also takes this branch.
            if (reply != "OK")
            {
                return false;
            }

            // Raised outside the lock, so handlers don't run while it is held.
            OnStatusChanged();
            return true;
        }

        private void OpenChannel()
        {
            try
            {
                var getChannel = callbacks?.Get<InteropCallback.Delegate_for_GetGlobalChannelNumber>(InteropCallbackFunction.GetGlobalChannelNumber);
                var createComms = callbacks?.Get<InteropCallback.Delegate_for_CreateChannelComms>(InteropCallbackFunction.CreateChannelComms);
                // A channel number of 0 is taken to mean this session has no channel.
                if (getChannel == null || createComms == null || getChannel(SessionId, ChannelName) == 0)
                {
                    LogHelper.TraceMessage("UsbManager::OpenChannel : session {0} has no USB channel", SessionId);
                    return;
                }

                // The N format writes the GUID as 32 hex digits without hyphens, so each manager
                // asks for its own pipe name.
                string pipeName = string.Format("PrefUI_{0}_{1}_{2:N}", ChannelName, SessionId, Guid.NewGuid());
                if (!createComms(SessionId, ChannelName, pipeName))
                {
                    LogHelper.TraceMessage("UsbManager::OpenChannel : the USB channel pipe was not created");
                    return;
                }

                var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                // Waits up to 5000 ms; a timeout throws and is caught below.
                client.Connect(5000);
                lock (sync)
                {
                    pipe = client;
                    reader = new StreamReader(client);
                    writer = new StreamWriter(client) { AutoFlush = true, NewLine = "\n" };
                    // active is set last, under the lock, so Request never sees it true before the
                    // writer exists.
                    active = true;
                }
            }
            catch (Exception e)
            {
                LogHelper.TraceMessage("UsbManager::OpenChannel : {0}", e.Message);
                return;
            }

            // Reached only after a successful open.
            OnStatusChanged();
        }

        /// <summary>
        /// Sends one request and reads the first line of its answer; null when the channel is
        /// closed or lost. Called under the lock.
        /// </summary>
        private string Request(string request)
        {
            if (!active)
            {
                return null;
            }

            try
            {
                writer.WriteLine(request);
            }
            catch (IOException)
            {
                Lost();
                return null;
            }
            return ReadLine();
        }

        private string ReadLine()
        {
            string line = null;
            try
            {
                line = reader.ReadLine();
            }
            catch (IOException)
            {
            }

            if (line == null)
            {
                // Close takes sync again; the calling thread may already hold it, which Monitor
                // allows.
                Lost();
            }
            return line;
        }

        private void Lost()
        {
            LogHelper.TraceMessage("UsbManager : the USB channel was lost");
            Close();
            // Listeners are told only after the pipe is closed and active is false.
            OnStopped();
        }

        private void Close()
        {
            lock (sync)
            {
                active = false;
                pipe?.Dispose();
                pipe = null;
            }
        }
    }
}
