/// <summary>
/// Supplies the product name and version prefix used by the assembly attributes.
/// </summary>
internal static class NComponentInfo {
    public const string Company = "Briradex";
    public const string Name = "Briradex Cluster";

    public const string Version = "4.2";
}
