namespace SmsService.SmsServer
{
    public enum Step
    {
        Idle,
        PendingSend,
        Sending,
        PendingRead,
        Reading
    };

    /// <summary>
    /// These values are not the numeric statuses written to the messages table by SmsSenderCtrl.
    /// </summary>
    public enum SmsSendPipeStatus
    {
        Invalid = 0x00, //not a valid pipe
        Pending = 0x01, //pending to send
        Free = 0x02, //Free ready to send
        Sendind = 0xDF,
        FailuredSended = 0x5A, 
        SuccesfullySended = 0xFF
    }
}
