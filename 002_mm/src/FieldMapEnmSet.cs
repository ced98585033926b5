public partial class FieldMapEnmSet
{
    /// <summary>
    /// Being a const, this -1 is compiled into each caller's code, so changing it requires
    /// rebuilding them.
    /// </summary>
    public const int BTLSET_ID_NULL = -1;
}
