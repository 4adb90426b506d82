namespace SmsService.DeviceController
{
    /// <summary>
    /// The modem's status bytes as EquipCTR.UpdateStatus decodes them.
    /// </summary>
    public class EquipStatus
    {
        public int Modo;
        public int Tipo;
        public int Version;
        public int Subversion;
        public int Signal;
        public int SignaldBi;
        public int Error;
    }
}
