/*
 * Keeps ExcelCell objects in an ArrayList in the order they were added and exposes them through
 * ICollection, either by position or by the DataPropertyName of each cell's OwningColumn. Removing
 * a cell that is not in the list does nothing. The synchronization properties pass straight
 * through from the inner list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Common.Excel
{
    public class ExcelCellCollection : ICollection
    {
        ArrayList _list;
        
        public ExcelCellCollection()
        {
            _list = new ArrayList();
        }

        public ExcelCell this[int index]
        {
            get { return (ExcelCell)_list[index]; }
        }

        /// <summary>
        /// A linear, case-sensitive scan that returns the first match and null when there is none.
        /// When names repeat, the later cells cannot be reached by name.
        /// </summary>
        public ExcelCell this[string DataPropertyName]
        {
            get
            {
                foreach (ExcelCell item in _list)
                {
                    if (item.OwningColumn.DataPropertyName.Equals(DataPropertyName))
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public void Add(ExcelCell cell)
        {
            _list.Add(cell);
        }

        public void AddRange(ExcelCell[] cells)
        {
            _list.AddRange(cells);
        }

        public void Remove(ExcelCell cell)
        {
            if (_list.Contains(cell)) _list.Remove(cell);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public void Clear()
        {
            _list.Clear();
        }


        public void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsSynchronized
        {
            get { return _list.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _list.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
