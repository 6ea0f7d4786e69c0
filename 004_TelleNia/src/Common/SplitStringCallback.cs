namespace TelleNia.Common
{
    /// <summary>
    /// Receives each piece that Utils.SplitString cuts from a string.
    /// </summary>
    public delegate void SplitStringCallback(string item);
}
