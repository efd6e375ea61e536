/*
 * Names the two kinds of failure an ErrorMessage carries.
 */
namespace AlviLin.WifiSamurai.Utilities
{
    public enum ErrorTypes
    {
        XML_ERROR,
        POSTING_FAILURE
    }
}
