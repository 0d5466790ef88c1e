/*
 * Holds a notebook's pages as PageNote objects in list order.
 */
using System.Collections.Generic;

namespace iScribe.PageNoteData
{
    public class NoteBook
    {
        public List<PageNote> PageNotes = new List<PageNote>();
    }
}
