/*
 * Orders BtnInkWell objects by ascending InkWellNumber for sorts that take a non-generic
 * IComparer, such as ArrayList.Sort.
 */
using System;
using System.Collections;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore
{
    public class ComparerBtnInkWell : IComparer
    {
        public int Compare(object x, object y)
        {
            // Both arguments are type-checked before the casts, so a null or an object of another
            // type throws ArgumentException instead of failing in the cast.
            if (!(x is BtnInkWell))
            {
                throw new ArgumentException("First Argument is not an BtnInkWell.");
            }
            if (!(y is BtnInkWell))
            {
                throw new ArgumentException("Second Argument is not an BtnInkWell.");
            }

            BtnInkWell b1 = (BtnInkWell)x;
            BtnInkWell b2 = (BtnInkWell)y;

            // Example: wells 3 and 7 return -1, so well 3 sorts first, and equal numbers return 0.
            if (b1.InkWellNumber > b2.InkWellNumber)
            {
                return 1;
            }
            else if (b1.InkWellNumber < b2.InkWellNumber)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
