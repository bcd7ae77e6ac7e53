// Stand-in for the vendor library AlraLio.Utility (SidedArrayList): a list of elements that each hold a
// front and a back object (e.g. the front and back sheet of one sheet number); a side without an object
// holds the subclass's "empty object".
using System;
using System.Collections;

namespace AlraLio.Utility
{
    [Serializable]
    public class SidedArrayList
    {
        private const int FRONT = 0;
        private const int BACK = 1;

        private readonly ArrayList _elements = new ArrayList();

        // What an unused side holds.
        protected virtual object EmptyObject()
        {
            return null;
        }

        protected virtual bool IsEmptyObject(object ob)
        {
            return ob == null;
        }

        private static int SideIndex(bool bIsFront)
        {
            return bIsFront ? FRONT : BACK;
        }

        private object[] NewElement()
        {
            return new object[] { EmptyObject(), EmptyObject() };
        }

        private bool IsEmptySlot(object ob)
        {
            return ob == null || IsEmptyObject(ob);
        }

        // Adds an object to a side: with bAlwaysNewElement false it takes the side of the last element when
        // that side is still empty, otherwise (and always with true) it starts a new element.
        public void Add(object ob, bool bIsFront, bool bAlwaysNewElement)
        {
            int iSide = SideIndex(bIsFront);
            if (!bAlwaysNewElement && _elements.Count > 0)
            {
                object[] last = (object[])_elements[_elements.Count - 1];
                if (IsEmptySlot(last[iSide]))
                {
                    last[iSide] = ob;
                    return;
                }
            }
            object[] element = NewElement();
            element[iSide] = ob;
            _elements.Add(element);
        }

        // Puts an object at an index, growing the list with empty elements as needed.
        public void Add(object ob, bool bIsFront, int iIndex)
        {
            if (iIndex < 0)
            {
                throw new ArgumentOutOfRangeException("iIndex");
            }
            while (_elements.Count <= iIndex)
            {
                _elements.Add(NewElement());
            }
            ((object[])_elements[iIndex])[SideIndex(bIsFront)] = ob;
        }

        public object Get(int iIndex, bool bIsFront)
        {
            if (!IsValidIndex(iIndex))
            {
                return null;
            }
            return ((object[])_elements[iIndex])[SideIndex(bIsFront)];
        }

        // Both sides of an element: [front, back].
        public object[] Get(int iIndex)
        {
            if (!IsValidIndex(iIndex))
            {
                return null;
            }
            return (object[])((object[])_elements[iIndex]).Clone();
        }

        public bool ReplaceAt(int iIndex, bool bIsFront, object ob)
        {
            if (!IsValidIndex(iIndex))
            {
                return false;
            }
            ((object[])_elements[iIndex])[SideIndex(bIsFront)] = ob;
            return true;
        }

        // Empties a side of an element; an element with both sides empty is removed.
        public void Delete(int iIndex, bool bIsFront)
        {
            if (!IsValidIndex(iIndex))
            {
                throw new ArgumentOutOfRangeException("iIndex");
            }
            object[] element = (object[])_elements[iIndex];
            element[SideIndex(bIsFront)] = EmptyObject();
            if (IsEmptySlot(element[FRONT]) && IsEmptySlot(element[BACK]))
            {
                _elements.RemoveAt(iIndex);
            }
        }

        public ArrayList GetElementsArray(bool bIsFront)
        {
            int iSide = SideIndex(bIsFront);
            ArrayList list = new ArrayList(_elements.Count);
            foreach (object[] element in _elements)
            {
                list.Add(element[iSide]);
            }
            return list;
        }

        public int GetNumberElements()
        {
            return _elements.Count;
        }

        public bool IsValidIndex(int iIndex)
        {
            return iIndex >= 0 && iIndex < _elements.Count;
        }

        public bool IsEmptySide(bool bIsFront)
        {
            int iSide = SideIndex(bIsFront);
            foreach (object[] element in _elements)
            {
                if (!IsEmptySlot(element[iSide]))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsEmptyAnySide()
        {
            return IsEmptySide(true) || IsEmptySide(false);
        }

        // True when the last element holds a real object on the side.
        public bool HasValidLastObject(bool bIsFront)
        {
            if (_elements.Count == 0)
            {
                return false;
            }
            return !IsEmptySlot(((object[])_elements[_elements.Count - 1])[SideIndex(bIsFront)]);
        }
    }
}
