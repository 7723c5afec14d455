using System;
using System.Collections;
using Pellenix.XView3D;

namespace ExplodedAssembly
{
	public class ExplodeArray
	{
		public Pellenix.XView3D.SF_Point		    origin;
		public Pellenix.XView3D.SF_Vector		    zDirection;
		public ArrayList	cells;
	}

	/// <summary>
	/// Summary description for ExplodeUndoRedoProcessor.
	/// </summary>
	public class ExplodeUndoRedoProcessor
	{
		/// <summary>
		/// Oldest entries are dropped once the history grows past this count.
		/// </summary>
		private int maxUndoValue = 100000;

		/// <summary>
		/// Entries below posHistoryIndex can be undone. Entries from posHistoryIndex up to Count
		/// can be redone.
		/// </summary>
		protected int posHistoryIndex;
		protected ArrayList selHistoryArray;

		public ExplodeUndoRedoProcessor()
		{
			posHistoryIndex = 0;
			selHistoryArray = new ArrayList();
		}

		public bool canUndo()
		{
			if ((posHistoryIndex<= 0)
				||(posHistoryIndex > selHistoryArray.Count)) 
				return false;

			return true;
		}
		
		public bool canRedo()
		{
			if ((posHistoryIndex <0)
				||(posHistoryIndex >= selHistoryArray.Count)) 
				return false;

			return true;
		}

		/// <summary>
		/// retrieve the explode cell at the current history position
		/// and step the position back.
		/// </summary>
		public ExplodeArray Undo()
		{
			if (canUndo() == false) return null;
			// Returns the entry just below the position, then steps back. After 3 pushes (pos 3),
			// Undo returns index 2 and leaves pos at 2.
			return selHistoryArray[posHistoryIndex-- - 1] as ExplodeArray;
		}

		public ExplodeArray ViewUndoCell()
		{
			if (canUndo() == false) return null;
			
			// Peeks at the entry Undo would return, without stepping back. With pos 3 it reads index 2.
			return selHistoryArray[posHistoryIndex - 1] as ExplodeArray;            
		}

		public ExplodeArray Redo()
		{
			if (canRedo() == false) return null;
			return selHistoryArray[posHistoryIndex++] as ExplodeArray;
		}

        public ExplodeArray ViewRedoCell()
        {
            if (canRedo() == false) return null;            
            return selHistoryArray[posHistoryIndex] as ExplodeArray; 
        }

		public bool Push(ExplodeArray cell)
		{
			// Pushing is refused once the position reaches 65535, and false is returned.
			if (posHistoryIndex >= 65535) return false;
			// we need flush out all the redo info when we do new select of obj.
			if (selHistoryArray.Count != posHistoryIndex)
			{
				// A new push discards every redo entry above the current position.
				selHistoryArray.RemoveRange(posHistoryIndex , selHistoryArray.Count - posHistoryIndex);
			}
			selHistoryArray.Add(cell);
			if (selHistoryArray.Count > maxUndoValue)
			{
				// Drops the oldest entry. The position below is then set to the new Count.
				selHistoryArray.RemoveAt(0);
			}
			posHistoryIndex = selHistoryArray.Count;
			return true;
		}
		public void Flush()
		{
			posHistoryIndex = 0;
			selHistoryArray.Clear();
		}
	}
}
