/*
 * Three answers; Agree, 0, is the default value.
 */
namespace Protocols
{
    public enum EAnswerType
    {
        Agree = 0,
        Refuse = 1,
        Ignore = 2,
    }
}
