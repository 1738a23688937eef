namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Containers
{
    /// <summary>
    /// A project of the updater's list (GlobalVariables.UpdateProjects); this version has no
    /// updater page, so nothing reads its members.
    /// </summary>
    public class UpdaterProjectInfo
    {
    }
}
