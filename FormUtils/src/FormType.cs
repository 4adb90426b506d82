/*
 * Names the two kinds of form: client and manager.
 */
namespace SmsService.FormUtils
{
    public enum FormType
    {
        Client,
        Manager
    }
}
