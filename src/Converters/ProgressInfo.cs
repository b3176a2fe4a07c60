namespace Converters
{
    /// <summary>
    /// One progress message of a conversion: Text is the file or the message, Sheet the sheet
    /// name of a Confirm.
    /// </summary>
    public class ProgressInfo
    {
        public MessageKind Kind;
        public int Value;
        public string Text;
        public string Sheet;

        public ProgressInfo(MessageKind kind, int value, string text, string sheet)
        {
            Kind = kind;
            Value = value;
            Text = text;
            Sheet = sheet;
        }
    }
}
