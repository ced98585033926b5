#pragma warning disable
public partial class Event_i_e
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="Event_i_e" /> class.
    /// </summary>
    public Event_i_e()
    {
        // Sets no state, so a new instance keeps its initial values.
        return;
    }
}
