/*
 * A plain value pair holding an integer position and a top flag. As a struct it is copied on
 * assignment, so a copy's changes never reach the original.
 */
using System;
using System.Windows.Forms;
using AlraLio;
using AlraLio.Colors.Data;
using AlraLio.Colors.Lab;
using AlraLio.Colors.Spectrum;
using AlraLio.ColorWarehouse;
using AlraLio.Preference;

namespace ATSIICore
{
    // Use to define InkWell Test Set order
    public struct InkWellInfo
    {
        public int Index;
        public bool IsTop;
        public InkWellInfo(int index, bool isTop)
        {
            this.Index = index;
            this.IsTop = isTop;
        }
    }
}
