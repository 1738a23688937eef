/*
 * Names the fixed choices the tool uses: activation actions, license statuses, animation speeds
 * and the exit codes an activator process returns; ProductStatus and AnimationMode are visible
 * only inside this assembly.
 */
namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Enums
{
    public enum ActivationAction
    {
        Trial,
        ActivateSilently,
        ActivateByPhone,
        ActivateByEmail,
        ActivateOnWebSite,
        Deactivate
    }
    enum ProductStatus
    {
        Unknown,
        Expired,
        TrialExpired,
        Trail,
        Product
    }
    enum AnimationMode
    {
        Fast,
        Medium,
        Slow,
        None
    }
    //ExitCodes from activator
    public enum ApplicationExitCode
    {
        /// <summary>
        /// Explicit values keep each integer exit code mapped to the same member, and zero, the
        /// enum's default, reads as Unknown.
        /// </summary>
        Unknown = 0,
        Cancel = 1,
        BadOrMissingParameters = 2,
        FailedToActivate = 3,
        FailedToDeactivate = 4,
        LicenseActivated = 5,
        LicenseDeactivated = 6,
        OutOfMemory = 7,
        WininetError = 8,
        ActivationServerError = 9,
        InvalidSerialNumber = 10,
        ActivationDenied = 11,
        EvalLicenseActivated = 12,
        EvalLicenseFailed = 13
    }
}
