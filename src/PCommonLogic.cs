using Protocols;
using UnityEngine;

/// <summary>
/// The platform the client was built for, and the hand-over to its payment.
/// </summary>
public static class PCommonLogic
{
    /// <summary>
    /// The platform the client was built for; None for a plain build.
    /// </summary>
    public static EPID PlatformID { get; set; }

    /// <summary>
    /// The platform SDK's payment is not part of this build: the request is only logged, nothing is paid.
    /// </summary>
    public static void SendPaymentMessage()
    {
        Debug.Log("SendPaymentMessage: platform " + PlatformID);
    }
}
