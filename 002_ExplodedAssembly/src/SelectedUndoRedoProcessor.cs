using System;
using System.Collections;

namespace ExplodedAssembly
{
	/// <summary>
	/// History of tree selections. Each entry is a snapshot of the selection, pushed after every
	/// change, so the entry at posHistoryIndex - 1 is the selection shown now.
	/// </summary>
	public class SelectedUndoRedoProcessor
	{
		protected int posHistoryIndex;
		protected ArrayList selHistoryArray;

		public SelectedUndoRedoProcessor()
		{
			posHistoryIndex = 0;
			selHistoryArray = new ArrayList();
		}

		/// <summary>
		/// The first snapshot is the earliest selection that can be restored.
		/// </summary>
		public bool canUndo()
		{
			return posHistoryIndex > 1 && posHistoryIndex <= selHistoryArray.Count;
		}

		public bool canRedo()
		{
			return posHistoryIndex >= 0 && posHistoryIndex < selHistoryArray.Count;
		}

		/// <summary>
		/// Steps back and returns the selection before the current one. After 3 pushes (pos 3),
		/// Undo returns index 1 and leaves pos at 2.
		/// </summary>
		public ArrayList Undo()
		{
			if (canUndo() == false) return null;
			posHistoryIndex--;
			return selHistoryArray[posHistoryIndex - 1] as ArrayList;
		}

		public ArrayList Redo()
		{
			if (canRedo() == false) return null;
			return selHistoryArray[posHistoryIndex++] as ArrayList;
		}

		public bool Push(ArrayList selection)
		{
			// we need flush out all the redo info when we do new select of obj.
			if (selHistoryArray.Count != posHistoryIndex)
			{
				selHistoryArray.RemoveRange(posHistoryIndex, selHistoryArray.Count - posHistoryIndex);
			}
			selHistoryArray.Add(selection);
			posHistoryIndex = selHistoryArray.Count;
			return true;
		}
	}
}
