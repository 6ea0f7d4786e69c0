namespace RenleVia.Tm.Bean
{
    /// <summary>
    /// A state that the Tm beans keep; no code of this version sets or reads a value of it, so it
    /// names none.
    /// </summary>
    public enum IfbFocusStatus
    {
    }
}
