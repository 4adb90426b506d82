/*
 * Tracks the state of one attached USB unit through a controller object and decodes its status
 * read into Status and the shared Info object. Each constructor creates a controller whose own
 * constructor starts polling for the device, and AttachDevice can swap in another controller.
 * Status and Info change only when UpdateStatus is called. The bulk SMS data methods delegate to
 * the current controller and report false or -1 when no connected controller is present.
 */
using SmsService.SmsServer;
using SmsService.Utils;
using MadWizard.WinUSBNet;
using System;
using System.Threading;

namespace SmsService.DeviceController
{
	public class EquipCTR
  {
    private UsbDeviceControler _dev;
    private CancellationTokenSource _ct;
    private ZenvirenUSBDeviceInfo _devInfo = new ZenvirenUSBDeviceInfo();
    public ZenvirenUSBDeviceInfo Info { get { return _devInfo; } }
    public bool DeviceAttached
    {
      get
      {
        return _dev != null ? _dev.Connected : false;
      }
    }
    public EquipStatus Status { get; private set; }

    /// <summary>
    /// Uses the caller's token source; either way a fresh controller is built here, so polling
    /// starts at once.
    /// </summary>
    public EquipCTR(CancellationTokenSource source)
    {
      _ct = source;
      StartTask();
    }
    public EquipCTR()
    {
      _ct = new CancellationTokenSource();
      StartTask();
    }
    private void StartTask()
    {
      Status = new EquipStatus();
      _dev = new UsbDeviceControler();
    }
    public void AttachDevice(UsbDeviceControler ctr)
    {
      // The replaced controller is detached, so its monitor loop stops and its handle is released.
      if (_dev != null && _dev != ctr)
      { _dev.DettachDevice(); }
      _dev = ctr;
    }
    public void DettachDevice()
    {
      _dev.DettachDevice();
    }
    public bool UpdateStatus()
    {
      try
      {
        if (_dev == null)
        { return false; }
        // Fifteen bytes are requested, but only bytes 0 to 5 are decoded below.
        byte[] reBytes = new byte[15];
        bool success = _dev.ReadStatus(ref reBytes);
        if (!success)
        { return false; }

        Status.Modo = reBytes[0];
        // Version and subversion are taken only when the type byte differs from the stored one, so
        // they keep their first values while the type stays the same.
        if (reBytes[1] != Status.Tipo)
        {
          Status.Tipo = reBytes[1];
          Status.Version = reBytes[2];
          Status.Subversion = reBytes[3];
        }

        Status.Signal = reBytes[4];
        // When the low seven bits are 0x20 or more, Signal keeps the raw byte, SignaldBi becomes 0
        // and Info's intensity is left unchanged: 0xA5 masks to 0x25, so Signal is 165.
        if ((reBytes[4] & 0x7F) < 0x20)
        {
          Status.Signal = reBytes[4] & 0x1f;//Em escala de 0-31 linear
          // Uses the level on the 0-31 scale: 20 (or 0x94) gives 20*2-110 = -70.
          Status.SignaldBi = (Status.Signal * 2) - 110;
          _devInfo.SignalIntesity = Status.Signal;
        }
        else
        {
          Status.SignaldBi = 0;
        }
        Status.Error = reBytes[5];
        _devInfo.ErrorCode = Status.Error;
        return true;
      }
      catch(Exception )
      {
        return false;
      }
    }
    /// <summary>
    /// Forwards to the controller's ConfigMode, which stops it from searching for the device, and
    /// reads false with no controller.
    /// </summary>
    public bool MaintenanceMode
    {
      get
      {
        return _dev != null ? _dev.ConfigMode : false;
      }
      set
      {
        if (_dev != null)
        {
          _dev.ConfigMode = value;
        }
      }
    }
    private enum Operation
    {
      Erase,
      Write,
      Read,
      Status
    };
    private byte[] Sended;
    private byte[] Received;
    private bool Success;
    private uint LastAddress;
    private Operation LastOperation;

    /// <summary>
    /// The controller spaces bulk transfers by the packet interval, so this call may block briefly
    /// before writing.
    /// </summary>
    public bool SendSMSData(byte[] arr)
    {
      if (_dev != null && _dev.Connected)
      {
        return _dev.WriteBulk(arr);
      }
      return false;
    }
    public int ReadSMSData(byte[] arr)
    {
      if ((_dev != null) && (_dev.Connected))
      {
        return _dev.ReadBulk(arr);
      }
      return -1;
    }
    public void TaskControl(object obj)
    {
      do
      {

      } while (!_ct.IsCancellationRequested);
    }
  }
}
