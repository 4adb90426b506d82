// Stand-in for the MadWizard.WinUSBNet library (WinUSB on Windows): no registry serves it and there is no USB
// modem here. The modem is plugged in while the folder named by the environment variable WINUSBNET_DEVICE
// exists. In it, file "status" holds the bytes answered to a control-in request (zeros when absent), file "in"
// the bytes the modem still has to give on bulk reads (consumed from the front), and file "out" gets every bulk
// write appended. Nothing else is done.
using System;
using System.IO;

namespace MadWizard.WinUSBNet
{
    public class USBException : Exception
    {
        public USBException(string message) : base(message)
        {
        }
    }

    public class USBDeviceInfo
    {
        public string DevicePath { get; internal set; }
    }

    public class USBDeviceDescriptor
    {
        public string PathName { get; internal set; }
    }

    public class USBInterface
    {
    }

    public class USBInterfaceCollection
    {
        private readonly USBInterface[] _interfaces = { new USBInterface() };

        public USBInterface this[int index]
        {
            get { return _interfaces[index]; }
        }
    }

    public class USBPipePolicy
    {
        /// <summary>
        /// The stub stores this value but never reads it, whereas in the real library setting it
        /// changes the WinUSB pipe transfer timeout.
        /// </summary>
        public int PipeTransferTimeout { get; set; }
    }

    public class USBPipe
    {
        private static readonly object FileLock = new object();
        private readonly USBDevice _device;
        private readonly string _file;

        internal USBPipe(USBDevice device, string file)
        {
            _device = device;
            _file = file;
            Policy = new USBPipePolicy();
        }

        public USBPipePolicy Policy { get; private set; }

        public int Read(byte[] buffer, int offset, int length)
        {
            lock (FileLock)
            {
                var path = _device.File(_file);
                var data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                int count = Math.Min(length, data.Length);
                Array.Copy(data, 0, buffer, offset, count);
                var rest = new byte[data.Length - count];
                Array.Copy(data, count, rest, 0, rest.Length);
                File.WriteAllBytes(path, rest);
                return count;
            }
        }

        public void Write(byte[] buffer, int offset, int length)
        {
            lock (FileLock)
            {
                using (var output = new FileStream(_device.File(_file), FileMode.Append))
                {
                    output.Write(buffer, offset, length);
                }
            }
        }
    }

    public class USBPipeCollection
    {
        private readonly USBPipe _in;
        private readonly USBPipe _out;

        internal USBPipeCollection(USBDevice device)
        {
            _in = new USBPipe(device, "in");
            _out = new USBPipe(device, "out");
        }

        /// <summary>
        /// Endpoints with bit 7 set read from the modem, the others write to it.
        /// </summary>
        public USBPipe this[byte address]
        {
            get { return (address & 0x80) != 0 ? _in : _out; }
        }
    }

    public class USBDevice : IDisposable
    {
        private readonly string _folder;

        private USBDevice(string folder)
        {
            _folder = folder;
            Descriptor = new USBDeviceDescriptor { PathName = folder };
            Interfaces = new USBInterfaceCollection();
            Pipes = new USBPipeCollection(this);
        }

        public USBDeviceDescriptor Descriptor { get; private set; }

        public USBInterfaceCollection Interfaces { get; private set; }

        public USBPipeCollection Pipes { get; private set; }

        public int ControlPipeTimeout { get; set; }

        internal string File(string name)
        {
            if (!Directory.Exists(_folder))
                throw new USBException("Device removed");
            return Path.Combine(_folder, name);
        }

        private static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("WINUSBNET_DEVICE");
                return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? Path.GetFullPath(folder) : null;
            }
        }

        /// <summary>
        /// The guid is ignored here: the real library lists only devices exposing that interface
        /// GUID, while this stub reports the one folder whenever it exists.
        /// </summary>
        public static USBDeviceInfo[] GetDevices(string guid)
        {
            var folder = Folder;
            return folder == null ? new USBDeviceInfo[0] : new[] { new USBDeviceInfo { DevicePath = folder } };
        }

        public static USBDevice GetSingleDevice(string guid)
        {
            var folder = Folder;
            return folder == null ? null : new USBDevice(folder);
        }

        public void ControlIn(byte requestType, byte request, int value, int index, byte[] buffer, int length)
        {
            var path = File("status");
            var status = System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : new byte[0];
            Array.Clear(buffer, 0, length);
            Array.Copy(status, buffer, Math.Min(length, status.Length));
        }

        /// <summary>
        /// The request and data are ignored, and this only throws once the folder is gone; the real
        /// call sends a control transfer to the device.
        /// </summary>
        public void ControlOut(byte requestType, byte request, int value, int index, byte[] buffer, int length)
        {
            File("status");
        }

        public void ControlOut(byte requestType, byte request, int value, int index)
        {
            File("status");
        }

        /// <summary>
        /// This does nothing, whereas the real Dispose releases the WinUSB and device handles.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
