/*
 * Declares a commonAPI subclass whose only member is an empty constructor.
 */
namespace Converters
{
    public class dbf2xlsAPI : commonAPI
    {
        public dbf2xlsAPI()
        {
        }
    }
}
