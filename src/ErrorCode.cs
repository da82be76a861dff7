/// <summary>
/// Result codes 0 to 6 with Succeed as 0; Max, 7, equals their count.
/// </summary>
public enum ErrorCode
{
    Succeed = 0,
    ParamError = 1,
    PicNotFound = 2,
    InvalidMultiPart = 3,
    OssAssumeRoleFailed = 4,
    SessionIdAuthFailed = 5,
    Loaded = 6,
    Max = 7,
}
