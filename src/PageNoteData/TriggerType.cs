namespace iScribe.PageNoteData
{
    /// <summary>
    /// What a pen sample does, as PointState.State stores it: 1 pen down, 2 move, 3 pen up.
    /// </summary>
    public enum TriggerType
    {
        Down = 1,
        Move = 2,
        Up = 3
    }
}
