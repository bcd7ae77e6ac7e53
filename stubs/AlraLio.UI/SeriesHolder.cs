// Stand-in for the vendor library AlraLio.UI.SeriesHolder (+ .Data, .UI): the selection logic over a series
// of elements (zones, keys), the weighted-object list interface, the series holder control that shows the
// elements and the selection, and the shifter buttons that move the selection one step.
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.SeriesHolder
{
    // A selection of iSelectionSize consecutive elements among iNumberOfElements.
    public class SelectorBusinessLogic
    {
        private int _iSelectionStart;

        public event EventHandler SelectionChanged;

        public SelectorBusinessLogic(int iNumberOfElements, int iSelectionSize)
        {
            NumberOfElements = Math.Max(0, iNumberOfElements);
            SelectionSize = Math.Max(1, Math.Min(iSelectionSize, Math.Max(1, NumberOfElements)));
        }

        public int NumberOfElements { get; }
        public int SelectionSize { get; }

        public int SelectionStart
        {
            get { return _iSelectionStart; }
            set
            {
                int iStart = Math.Max(0, Math.Min(value, NumberOfElements - SelectionSize));
                if (iStart != _iSelectionStart)
                {
                    _iSelectionStart = iStart;
                    SelectionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int SelectionEnd
        {
            get { return _iSelectionStart + SelectionSize - 1; }
        }
    }

    // Selection that the shifter buttons move one element at a time.
    public class OneStepSelectorBusinessLogic : SelectorBusinessLogic
    {
        public OneStepSelectorBusinessLogic(int iNumberOfElements, int iSelectionSize)
            : base(iNumberOfElements, iSelectionSize)
        {
        }

        public bool CanMoveLeft
        {
            get { return SelectionStart > 0; }
        }

        public bool CanMoveRight
        {
            get { return SelectionEnd < NumberOfElements - 1; }
        }

        public void MoveLeft()
        {
            if (CanMoveLeft)
            {
                SelectionStart = SelectionStart - 1;
            }
        }

        public void MoveRight()
        {
            if (CanMoveRight)
            {
                SelectionStart = SelectionStart + 1;
            }
        }
    }
}

namespace AlraLio.UI.SeriesHolder.Data
{
    // List of weighted objects a series holder shows (e.g. the patches of a colour bar segment, weighted by
    // their widths): how many, the objects, their total weight, and whether the selection frame is drawn.
    public interface IWeightedObjectArrayList
    {
        int Count { get; }
        System.Collections.ArrayList GetArrayList();
        double GetSizeMM();
        bool DontDrawTheSelectionRectangle { get; set; }
    }
}

namespace AlraLio.UI.SeriesHolder.UI
{
    // Row of elements (keys or zones) with the selected range highlighted; a click on an element selects it
    // and raises eElementSelected.
    public class SeriesHolderUserControl : ScalablePanel
    {
        public delegate void ElementSelected();

        public event ElementSelected eElementSelected;

        private int _iNumberOfElements;
        private int _iSelectionStart = -1;
        private int _iSelectionEnd = -1;
        private bool _bSmallColorBar;

        public SeriesHolderUserControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        // A small colour bar is drawn with thinner elements (half the height).
        public bool IsASmallColorBar
        {
            get { return _bSmallColorBar; }
            set { _bSmallColorBar = value; Invalidate(); }
        }

        // Highlights the elements iStartIndex..iEndIndex (the row grows to hold them).
        public void ShowSelection(int iStartIndex, int iEndIndex)
        {
            if (iEndIndex < iStartIndex)
            {
                int iSwap = iStartIndex;
                iStartIndex = iEndIndex;
                iEndIndex = iSwap;
            }
            _iSelectionStart = Math.Max(0, iStartIndex);
            _iSelectionEnd = Math.Max(_iSelectionStart, iEndIndex);
            _iNumberOfElements = Math.Max(_iNumberOfElements, _iSelectionEnd + 1);
            Invalidate();
        }

        public void Deselect()
        {
            _iSelectionStart = -1;
            _iSelectionEnd = -1;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!Enabled || _iNumberOfElements == 0 || Width <= 0)
            {
                return;
            }
            int iIndex = Math.Min(_iNumberOfElements - 1, e.X * _iNumberOfElements / Width);
            ShowSelection(iIndex, iIndex);
            eElementSelected?.Invoke();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_iNumberOfElements == 0)
            {
                return;
            }
            int iHeight = _bSmallColorBar ? Height / 2 : Height - 1;
            int iTop = (Height - iHeight) / 2;
            float fWidth = Width / (float)_iNumberOfElements;
            for (int i = 0; i < _iNumberOfElements; i++)
            {
                RectangleF rect = new RectangleF(i * fWidth, iTop, fWidth - 1, iHeight);
                bool bSelected = i >= _iSelectionStart && i <= _iSelectionEnd;
                Color color = !Enabled ? SystemColors.ControlDark : bSelected ? SystemColors.Highlight : Color.FromArgb(196, 204, 210);
                using (Brush brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
        }
    }

    // Button moving the plugged selection one element to the left; disabled when it can't move.
    public class ButtonShifterLeft : BtnScrollLeft
    {
        private OneStepSelectorBusinessLogic _logic;

        public void Plug(OneStepSelectorBusinessLogic logic)
        {
            _logic = logic;
            UpdateStatus();
        }

        public void UpdateStatus()
        {
            if (_logic != null)
            {
                Enabled = _logic.CanMoveLeft;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_logic != null && Enabled && !InActive)
            {
                _logic.MoveLeft();
                UpdateStatus();
            }
        }
    }

    // Button moving the plugged selection one element to the right; disabled when it can't move.
    public class ButtonShifterRight : BtnScrollRight
    {
        private OneStepSelectorBusinessLogic _logic;

        public void Plug(OneStepSelectorBusinessLogic logic)
        {
            _logic = logic;
            UpdateStatus();
        }

        public void UpdateStatus()
        {
            if (_logic != null)
            {
                Enabled = _logic.CanMoveRight;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_logic != null && Enabled && !InActive)
            {
                _logic.MoveRight();
                UpdateStatus();
            }
        }
    }
}
