/// <summary>
/// Holds four parallel delegate tables that link a chapter position to that chapter's static Init,
/// PreMove, Move and EventEnd methods. Each table lists the same 22 chapter classes in the same
/// order: E1 to E7, then R1 to R7, then B1 to B8. One position therefore selects one chapter across
/// all four tables, and across ChapterNpcFile's NPC table as well.
/// </summary>
public class ChapterList

{
    /// <summary>
    /// The bool hooks report whether they acted. In ChapterR1, PreMove and Move return true right
    /// after starting an event. EventEnd returns true after jumping to another event, while it
    /// waits, or when passing on a choice result.
    /// </summary>
    public delegate bool PreMoveProc();
    public delegate bool MoveProc();
    public delegate bool EventEndProc();
    public delegate void InitProc();

    /// <summary>
    /// ChapterR1 sits at position 7. A chapter must be added or removed at the same position in all
    /// four tables, or every later position points at another chapter's hooks.
    /// </summary>
    public static InitProc[] InitProcTbl = new InitProc[]
    {
		ChapterE1.Init,
		ChapterE2.Init,
		ChapterE3.Init,
		ChapterE4.Init,
		ChapterE5.Init,
		ChapterE6.Init,
		ChapterE7.Init,
        ChapterR1.Init,
        ChapterR2.Init,
        ChapterR3.Init,
        ChapterR4.Init,
        ChapterR5.Init,
        ChapterR6.Init,
        ChapterR7.Init,
        ChapterB1.Init,
        ChapterB2.Init,
        ChapterB3.Init,
        ChapterB4.Init,
        ChapterB5.Init,
        ChapterB6.Init,
        ChapterB7.Init,
        ChapterB8.Init
    };

    public static PreMoveProc[] PreMoveProcTbl = new PreMoveProc[]
    {
		ChapterE1.PreMove,
		ChapterE2.PreMove,
		ChapterE3.PreMove,
		ChapterE4.PreMove,
		ChapterE5.PreMove,
		ChapterE6.PreMove,
		ChapterE7.PreMove,
        ChapterR1.PreMove,
        ChapterR2.PreMove,
        ChapterR3.PreMove,
        ChapterR4.PreMove,
        ChapterR5.PreMove,
        ChapterR6.PreMove,
        ChapterR7.PreMove,
        ChapterB1.PreMove,
        ChapterB2.PreMove,
        ChapterB3.PreMove,
        ChapterB4.PreMove,
        ChapterB5.PreMove,
        ChapterB6.PreMove,
        ChapterB7.PreMove,
        ChapterB8.PreMove
    };

    public static MoveProc[] MoveProcTbl = new MoveProc[]
    {
		ChapterE1.Move,
		ChapterE2.Move,
		ChapterE3.Move,
		ChapterE4.Move,
		ChapterE5.Move,
		ChapterE6.Move,
		ChapterE7.Move,
        ChapterR1.Move,
        ChapterR2.Move,
        ChapterR3.Move,
        ChapterR4.Move,
        ChapterR5.Move,
        ChapterR6.Move,
        ChapterR7.Move,
        ChapterB1.Move,
        ChapterB2.Move,
        ChapterB3.Move,
        ChapterB4.Move,
        ChapterB5.Move,
        ChapterB6.Move,
        ChapterB7.Move,
        ChapterB8.Move
    };

    public static EventEndProc[] EventEndProcTbl = new EventEndProc[]
    {
		ChapterE1.EventEnd,
		ChapterE2.EventEnd,
		ChapterE3.EventEnd,
		ChapterE4.EventEnd,
		ChapterE5.EventEnd,
		ChapterE6.EventEnd,
		ChapterE7.EventEnd,
        ChapterR1.EventEnd,
        ChapterR2.EventEnd,
        ChapterR3.EventEnd,
        ChapterR4.EventEnd,
        ChapterR5.EventEnd,
        ChapterR6.EventEnd,
        ChapterR7.EventEnd,
        ChapterB1.EventEnd,
        ChapterB2.EventEnd,
        ChapterB3.EventEnd,
        ChapterB4.EventEnd,
        ChapterB5.EventEnd,
        ChapterB6.EventEnd,
        ChapterB7.EventEnd,
        ChapterB8.EventEnd
    };
}
