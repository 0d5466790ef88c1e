/*
 * One recorded pen sample: its trigger state, position, time stamp and ARGB pen colour.
 */
using System;

namespace iScribe.PageNoteData
{
    public struct PointState
    {
        public int State;
        public int X;
        public int Y;
        public DateTime PointDateTime;
        public int PenColor;
    }
}
