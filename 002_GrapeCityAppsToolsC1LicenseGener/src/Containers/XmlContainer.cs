namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Containers
{
    /// <summary>
    /// One Key element of the UID document: its Name and Value attributes.
    /// </summary>
    public class XmlContainer
    {
        internal string Name { get; set; }
        internal string Val { get; set; }
    }
}
