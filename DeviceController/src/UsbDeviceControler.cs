/*
 * Talks to a WinUSB device found by interface GUID, using vendor control transfers for status,
 * commands and flash access and two bulk pipes for packet data. The constructor starts a
 * background task that searches for the device or drops a stale handle every 200 ms unless config
 * mode is on. Public operations also search on demand when no device is known. myDeviceDetected
 * and myWinUsbDevice are shared by that task and callers, and FindMyDevice runs under _findLock.
 * Control transfers are paced by WaitLock and LoadLock, and bulk transfers are spaced by
 * SmsPacket.IntervalBetweenPackets through _lastPacketDate.
 */
using MadWizard.WinUSBNet;
using SmsService.SmsServer;
using SmsService.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SmsService.DeviceController
{
  public class UsbDeviceControler
  {
    private const string DEVICE_INTERFACE_GUID = "{f70dc67d-82d5-4f4a-8f13-b16320e00b02}";
    /// <summary>
    /// Milliseconds between searches made by the monitor task.
    /// </summary>
    private const int IntervalBetweenValidate = 200;
    /// <summary>
    /// Default hold in milliseconds after a control transfer, also set after most failures.
    /// </summary>
    private const int DelayMS = 10;
    /// <summary>
    /// Largest chunk in bytes per flash control transfer.
    /// </summary>
    private const int MaxUsbLength = 64;
    /// <summary>
    /// Control pipe and bulk pipe timeouts in milliseconds, applied when the device is opened.
    /// </summary>
    private const int TimeOutUSB = 200;
    private const int TimeOutPipeUSB = 1000;
    /// <summary>
    /// Bulk endpoint addresses; 0x83 has the USB IN direction bit set and 0x3 does not.
    /// </summary>
    private const byte ReadPipeConstID = 0x83;
    private const byte WritePipeConstID = 0x3;
    /// <summary>
    /// Time of the last bulk read or write; both directions share it, so a read also delays the
    /// next write.
    /// </summary>
    private DateTime _lastPacketDate;
    
    private CancellationTokenSource _token;
    private bool myDeviceDetected = false;
    private USBDevice myWinUsbDevice;
    private USBInterface myWinUsbInterface;
    private DateTime _lastValidate;
    /// <summary>
    /// Earliest start of the next control transfer; the default value means no hold has been set
    /// yet.
    /// </summary>
    private DateTime _nextTransferTime;
    private readonly object _findLock = new object();
    public UsbDeviceControler()
    {
      _token = new CancellationTokenSource();
      Task.Factory.StartNew(MonitorDevice);
    }
    /// <summary>
    /// The finalizer cancels the monitor loop but does not dispose the USB handle.
    /// </summary>
    ~UsbDeviceControler()
    {
      if (_token != null)
      {
        _token.Cancel();
      }
    }
    /// <summary>
    /// Verifica se o dispositivo está conectado
    /// </summary>
    public bool Connected
    {
      get
      {
        return myDeviceDetected;
      }
    }
    private bool _configMode=false;   
    /// <summary>
    /// Entra em modo de configuração, onde não há verificação automática de detecção do equipamento
    /// </summary>
    public bool ConfigMode
    {
      get
      {
        return _configMode;
      }
      set
      {
        _configMode = value;
      }
    }

    /// <summary>
    /// Shares the pattern of the other control methods: search if no device is known, return false
    /// if there is still none, wait for the hold, transfer, then set a hold. Exceptions are logged,
    /// set a 10 ms hold and return false. This one holds only 1 ms after success.
    /// </summary>
    public bool SendCommandRead(byte command, ref byte[] array)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }

        WaitLock();
        myWinUsbDevice.ControlIn(0xc0, 0x8d, 0, command, array, array.Length);
        LoadLock(1);
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool SendCommandWrite(byte command, byte[] array = null)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }
        WaitLock();
        // A null payload becomes an empty array, so the request carries no data stage.
        if (array == null)
        { array = new byte[0]; }
        myWinUsbDevice.ControlOut(0x40, 0x89, 0, command, array, array.Length);
        LoadLock(DelayMS);
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool WriteFlash(uint address, byte[] array)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }
        int control = 0;
        while (control < array.Length)
        {
          int rest = array.Length - control;
          // Chunks are at most 64 bytes: 150 bytes at 0x1000 go as 64 at 0x1000, 64 at 0x1040 and
          // 22 at 0x1080.
          int currentPackage = rest < MaxUsbLength ? rest : MaxUsbLength;
          byte[] subArray = new byte[currentPackage];
          Array.ConstrainedCopy(array, control, subArray, 0, subArray.Length);

          // Each chunk is written at the start address plus the bytes already written.
          uint adtmp = (uint)(address + control);

          WaitLock();
          // Addresses above 0xFFFF set this value to 1, and only the low 16 bits travel,
          // byte-swapped, in the index.
          byte lsbAdd = (byte)((adtmp > ushort.MaxValue) ? 1 : 0);
          myWinUsbDevice.ControlOut(0x40, 0x81, lsbAdd, (int)(ToBigEndian(adtmp)), subArray, subArray.Length);
          LoadLock(DelayMS);
          control += subArray.Length;
          // After each chunk the 0x82 request goes out with address 12. EraseFlash first waits out
          // the 10 ms hold set above and then sets no new hold for that address, and its result is
          // ignored.
          EraseFlash(12);
        }

        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool EraseFlash(uint address)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }


        WaitLock();
        byte lsbAdd = (byte)((address > ushort.MaxValue) ? 1 : 0);
        myWinUsbDevice.ControlOut(0x40, 0x82, lsbAdd, (int)(ToBigEndian(address)));
        // Other addresses hold the next transfer for 30 ms.
        if (address != 12)
        { LoadLock(30); }
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }

    }
    public bool ReadFlash(uint address, ref byte[] array)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }
        int control = 0;
        // The caller's array length decides how many bytes are read, and each chunk is copied in
        // at its offset.
        while (control < array.Length)
        {
          int rest = array.Length - control;
          int currentPackage = rest < MaxUsbLength ? rest : MaxUsbLength;
          byte[] subArray = new byte[currentPackage];
          uint adtmp = (uint)(address +control );

          WaitLock();
          // The high-bit flag comes from the chunk's own address, as a read may cross 0x10000.
          byte lsbAdd = (byte)((adtmp > ushort.MaxValue) ? 1 : 0);
          myWinUsbDevice.ControlIn(0xc0, 0x8e, lsbAdd, (int)ToBigEndian(adtmp), subArray, subArray.Length);
          LoadLock(1);
          Array.ConstrainedCopy(subArray, 0, array, control, subArray.Length);
          
          control += subArray.Length;
          EraseFlash(12);
        }
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    /// <summary>
    /// The default status query uses index 0x40; EquipCTR reads its status through this overload.
    /// </summary>
    public bool ReadStatus(ref byte[] reBytes)
    {
      try
      {
       return ReadStatus(0x40, ref reBytes);
      }
      catch (Exception e)
      {
                Logger.Debug(e.Message);
                return false;
      }
    }
    public bool ReadStatus(byte tp, ref byte[] reBytes)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }
        WaitLock();
        myWinUsbDevice.ControlIn(0xc0, 0x8d, 0, tp, reBytes, reBytes.Length);

        LoadLock(1);
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool VerifyFlash(uint address, ref byte[] data)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }

        // Unlike most control calls here, this one and ControlReadTransfer neither wait for nor
        // set the hold on success.
        byte lsbAdd = (byte)((address > ushort.MaxValue) ? 1 : 0);
        myWinUsbDevice.ControlOut(0x40, 0x87, lsbAdd, (int)(ToBigEndian(address)), data, data.Length);
        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool ControlReadTransfer(ref byte[] add)
    {
      try
      {
        if (!myDeviceDetected)
        {
          FindMyDevice();
        }
        if (!myDeviceDetected || myWinUsbDevice == null)
        { return false; }
        myWinUsbDevice.ControlIn(0xc0, 0x8f, 0, 1, add, add.Length);

        return true;
      }
      catch (Exception e)
      {
        LoadLock(DelayMS);
        Logger.Debug(e.Message);
        return false;
      }
    }
    public int ReadBulk(byte[] arr, int index, int count)
    {
      try
      {
        // Sleeps in 1 ms steps until the packet interval has passed since the last bulk transfer.
        // No search is made here, and the timestamp is updated even when no device is detected.
        while ((DateTime.Now - _lastPacketDate).TotalMilliseconds < SmsPacket.IntervalBetweenPackets)
        { Thread.Sleep(1); }
        _lastPacketDate = DateTime.Now;
        if (myDeviceDetected)
        {
          // Returns the byte count from the pipe read; -1 means no device or an exception.
          return myWinUsbDevice.Pipes[ReadPipeConstID].Read(arr, index, count);
        }
        return -1;
      }
      catch (Exception e)
      {        
        Logger.Debug(e.Message);
        return -1;
      }
    }
    public int ReadBulk(byte[] arr)
    {
      try
      {
        return ReadBulk(arr, 0, arr.Length);
      }
      catch (Exception e)
      {
        Logger.Debug(e.Message);
        return -1;
      }
    }
    public bool WriteBulk(byte[] arr, int index, int count)
    {
      try
      {
        while ((DateTime.Now - _lastPacketDate).TotalMilliseconds < SmsPacket.IntervalBetweenPackets)
        { Thread.Sleep(1); }
        _lastPacketDate = DateTime.Now;
        if (myDeviceDetected)
        {
          myWinUsbDevice.Pipes[WritePipeConstID].Write(arr, index, count);
          return true;
        }
        return false;
      }
      catch (Exception e)
      {
        Logger.Debug(e.Message);
        return false;
      }
    }
    public bool WriteBulk(byte[] arr)
    {
      try
      {
        return WriteBulk(arr, 0, arr.Length);
      }
      catch (Exception e)
      {

        Logger.Debug(e.Message);
        return false;
      }
    }

    /// <summary>
    /// Blocks until the hold time set by LoadLock has passed. With the default timeout of -1, the
    /// early false return applies only when _nextTransferTime is still more than 1 ms away.
    /// </summary>
    private bool WaitLock(int timeout = -1)
    {
      // Locks on this instance, as LoadLock does, and sleeps while holding the lock, so a
      // concurrent LoadLock waits until the hold ends.
      lock (this)
      {
        if (_nextTransferTime == default(DateTime)) { return true; }
        if (DateTime.Now.AddMilliseconds(timeout) < _nextTransferTime) { return false; }
        while (DateTime.Now < _nextTransferTime)
        {

          Thread.Sleep(1);
        }
        return true;
      }

    }
    private void LoadLock(int load = -1)
    {
      lock (this)
      {
        // A load of -1 uses DelayMS; any other value is milliseconds from now, so LoadLock(1)
        // allows the next transfer after about 1 ms.
        if (load == -1)
        {
          _nextTransferTime = DateTime.Now.AddMilliseconds(DelayMS);
        }
        else
        {
          _nextTransferTime = DateTime.Now.AddMilliseconds(load);
        }
      }
    }
    private void MonitorDevice()
    {

      while (!_token.IsCancellationRequested)
      {
        try
        {

          // Searches at most once per IntervalBetweenValidate, and the 10 ms sleep bounds how fast
          // cancellation is noticed. Exceptions are swallowed so the loop keeps running.
          if (_lastValidate < DateTime.Now)
          {
            if (!_configMode) { FindMyDevice(); }
            _lastValidate = DateTime.Now.AddMilliseconds(IntervalBetweenValidate);
          }
          System.Threading.Thread.Sleep(10);
        }
        catch(Exception )
        {

        }
      }
    }
    /// <summary>
    /// Cancelling ends only the monitor task; a later public operation can still call FindMyDevice
    /// and reopen the device.
    /// </summary>
    public void DettachDevice()
    {
      _token.Cancel();
      Shutdown();
      myDeviceDetected = false;
    }
    private bool FindMyDevice()
    {
      // Returns false in config mode without changing state. When no device is known it opens one
      // if the interface is listed; when one is known it only checks that its path is still
      // listed. Exceptions reach the caller.
      lock (_findLock)
      try
      {          
        if (_configMode) { return false; }
        if (myDeviceDetected==false)
        {
          var lst = USBDevice.GetDevices(DEVICE_INTERFACE_GUID);
          if (lst == null || lst.Length < 1)
          {
            myWinUsbDevice = null;
            myWinUsbInterface = null;
            myDeviceDetected = false;
          }
          else
          {                
            // Opens the device and sets the control and both bulk pipe timeouts before marking it
            // detected.
            myWinUsbDevice = USBDevice.GetSingleDevice(DEVICE_INTERFACE_GUID);
            myWinUsbInterface = myWinUsbDevice.Interfaces[0];
            myWinUsbDevice.ControlPipeTimeout = TimeOutUSB;
            myWinUsbDevice.Pipes[ReadPipeConstID].Policy.PipeTransferTimeout = TimeOutPipeUSB;
            myWinUsbDevice.Pipes[WritePipeConstID].Policy.PipeTransferTimeout = TimeOutPipeUSB;
            myDeviceDetected = true;
          }
        }
        else
        {
          var lst = USBDevice.GetDevices(DEVICE_INTERFACE_GUID);
          // A null listing keeps the current handle unchanged.
          if (lst!=null && myWinUsbDevice != null)
          {
            // Drops the handle only when no present device has the same path; the handle is
            // disposed before it is cleared.
            if (lst.All(t => t.DevicePath != myWinUsbDevice.Descriptor.PathName))
            {
              myWinUsbDevice.Dispose();
              myWinUsbDevice = null;
              myWinUsbInterface = null;
              myDeviceDetected = false;
            }
          }
          
        }

        return myDeviceDetected;
      }
      catch(Exception )
      {        
        throw;
      }
    }
    /// <summary>
    /// Disposes the handle but leaves the reference and the flag, which DettachDevice then clears.
    /// </summary>
    private void Shutdown()
    {
      try
      {
        if (myWinUsbDevice != null)
        {
          myWinUsbDevice.Dispose();
        }
      }
      catch(Exception )
      {
        throw;
      }
    }
    /// <summary>
    /// Keeps the low 16 bits and swaps their two bytes: 0x1234 gives 0x3412, and 0x12345 gives
    /// 0x4523.
    /// </summary>
    private ushort ToBigEndian(long address)
    {
      ushort m = (ushort)address;
      ushort k = 0;
      k = (ushort)((m & 0xFF00) >> 8);
      k |= (ushort)((m & 0x00FF) << 8);
      return k;
    }
  }
}
