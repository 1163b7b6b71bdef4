/*
 * Turns a note list into an ArrayList of NoteRow objects, all built in the constructor; an empty
 * list leaves IsEmpty true and Rows null, and a null list throws at the Count check.
 */
namespace Valraria.Wireless.Content.Notes 
{
  using System;
  using System.Collections;
  using System.Web;
  using Valraria.Data;

  public class SearchResult
  {
    private NoteList list;

    public ArrayList Rows;
    public bool IsEmpty;

    public SearchResult(NoteList noteList)
    {
      this.IsEmpty = true;

      if (0<noteList.Count)
      {
        this.IsEmpty = false;

        // Capacity is one more than the note count, but only one row per note is added.
        this.Rows = new ArrayList(noteList.Count + 1);

        this.list = noteList; 

        this.ConvertListToRows();
      } //have records
    } //end constructor

    private void ConvertListToRows()
    {
      foreach (Note note in this.list)
      {
        this.Rows.Add( new NoteRow(note) );
      }
    } //end ConvertListToRows
  }
}
