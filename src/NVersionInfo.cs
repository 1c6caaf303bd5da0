/// <summary>
/// Supplies the company and runtime label used by the assembly attributes.
/// </summary>
internal static class NVersionInfo {
    public const string Company = "Briradex";
    public const string DotNetVersion = "4.2";
}
