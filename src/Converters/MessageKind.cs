/*
 * The kinds of progress message a conversion reports to the form.
 */
namespace Converters
{
    public enum MessageKind
    {
        OpenReadFile,
        OpenSaveFile,
        Confirm,
        SkipSheet,
        Error,
        SuccessFinished,
        StartReadBar,
        ChangeProgress
    }
}
