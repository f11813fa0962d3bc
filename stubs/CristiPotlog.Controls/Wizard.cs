// Stand-in for the CristiPotlog.Controls wizard control (outside control, not served): a working
// wizard with pages, Back / Next (Finish on the last page) / Cancel buttons and the switch events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CristiPotlog.Controls
{
    public enum WizardPageStyle
    {
        Standard,
        Welcome,
        Finish
    }

    public class Wizard : Control
    {
        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        public class BeforeSwitchPagesEventArgs : CancelEventArgs
        {
            private readonly int _oldIndex;

            public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                _oldIndex = oldIndex;
                NewIndex = newIndex;
            }

            public int OldIndex { get { return _oldIndex; } }
            /// <summary>The page to go to; a handler may point it elsewhere.</summary>
            public int NewIndex { get; set; }
        }

        public class AfterSwitchPagesEventArgs : EventArgs
        {
            private readonly int _oldIndex, _newIndex;

            public AfterSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                _oldIndex = oldIndex;
                _newIndex = newIndex;
            }

            public int OldIndex { get { return _oldIndex; } }
            public int NewIndex { get { return _newIndex; } }
        }

        public class WizardPagesCollection : Collection<WizardPage>
        {
            private readonly Wizard _owner;

            internal WizardPagesCollection(Wizard owner)
            {
                _owner = owner;
            }

            public void AddRange(WizardPage[] pages)
            {
                foreach (WizardPage page in pages)
                    Add(page);
            }

            protected override void InsertItem(int index, WizardPage item)
            {
                base.InsertItem(index, item);
                _owner.PageAdded(item);
            }
        }

        private const int ButtonBarHeight = 48;
        private readonly WizardPagesCollection _pages;
        private readonly Button _back = new Button(), _next = new Button(), _cancel = new Button();
        private int _selectedIndex = -1;
        private bool _backEnabled = true;
        private Image _welcomeImage, _headerImage;

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event AfterSwitchPagesEventHandler AfterSwitchPages;
        public event EventHandler Finish;
        public event CancelEventHandler Cancel;

        public Wizard()
        {
            _pages = new WizardPagesCollection(this);
            SetupButton(_back, "buttonBack", "< &Back", delegate { Go(_selectedIndex - 1); });
            SetupButton(_next, "buttonNext", "&Next >", delegate { OnNext(); });
            SetupButton(_cancel, "buttonCancel", "Cancel", delegate { OnCancel(); });
            UpdateButtons();
        }

        private void SetupButton(Button button, string name, string text, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.Size = new Size(75, 23);
            button.Click += click;
            Controls.Add(button);
        }

        public WizardPagesCollection Pages { get { return _pages; } }

        public AutoSizeMode AutoSizeMode { get; set; }

        /// <summary>Image on the left of Welcome and Finish pages.</summary>
        public Image WelcomeImage
        {
            get { return _welcomeImage; }
            set { _welcomeImage = value; Invalidate(true); }
        }

        /// <summary>Image in the header band of standard pages.</summary>
        public Image HeaderImage
        {
            get { return _headerImage; }
            set { _headerImage = value; Invalidate(true); }
        }

        public bool BackEnabled
        {
            get { return _backEnabled; }
            set { _backEnabled = value; UpdateButtons(); }
        }

        /// <summary>Setting it switches to that page, with the switch events.</summary>
        public WizardPage SelectedPage
        {
            get { return _selectedIndex < 0 ? null : _pages[_selectedIndex]; }
            set
            {
                int index = _pages.IndexOf(value);
                if (index < 0)
                    throw new ArgumentException("The page is not in this wizard.");
                Go(index);
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return Size;
        }

        private void PageAdded(WizardPage page)
        {
            if (!Controls.Contains(page))
                Controls.Add(page);
            if (_selectedIndex < 0)
                _selectedIndex = 0;
            ShowSelected();
            LayoutParts();
        }

        private void OnNext()
        {
            if (_selectedIndex == _pages.Count - 1)
            {
                if (Finish != null)
                    Finish(this, EventArgs.Empty);
                CloseForm(DialogResult.OK);
            }
            else
            {
                Go(_selectedIndex + 1);
            }
        }

        private void OnCancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (Cancel != null)
                Cancel(this, e);
            if (!e.Cancel)
                CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null)
                return;
            form.DialogResult = result;
            form.Close();
        }

        private void Go(int index)
        {
            if (index < 0 || index >= _pages.Count || index == _selectedIndex)
                return;
            int oldIndex = _selectedIndex;
            BeforeSwitchPagesEventArgs before = new BeforeSwitchPagesEventArgs(oldIndex, index);
            if (BeforeSwitchPages != null)
                BeforeSwitchPages(this, before);
            if (before.Cancel || before.NewIndex < 0 || before.NewIndex >= _pages.Count)
                return;
            _selectedIndex = before.NewIndex;
            ShowSelected();
            if (AfterSwitchPages != null)
                AfterSwitchPages(this, new AfterSwitchPagesEventArgs(oldIndex, _selectedIndex));
        }

        private void ShowSelected()
        {
            for (int i = 0; i < _pages.Count; i++)
                _pages[i].Visible = i == _selectedIndex;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _back.Enabled = _backEnabled && _selectedIndex > 0;
            _next.Enabled = _selectedIndex >= 0;
            _next.Text = _selectedIndex == _pages.Count - 1 ? "&Finish" : "&Next >";
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            LayoutParts();
            base.OnLayout(levent);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            LayoutParts();
            base.OnSizeChanged(e);
        }

        /// <summary>Pages fill the area above the button bar; the buttons sit at its right.</summary>
        private void LayoutParts()
        {
            int pageHeight = Math.Max(0, Height - ButtonBarHeight);
            foreach (WizardPage page in _pages)
                page.SetBounds(0, 0, Width, pageHeight);
            int top = pageHeight + (ButtonBarHeight - _next.Height) / 2;
            _cancel.Location = new Point(Width - _cancel.Width - 10, top);
            _next.Location = new Point(_cancel.Left - _next.Width - 10, top);
            _back.Location = new Point(_next.Left - _back.Width, top);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Height - ButtonBarHeight;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
        }
    }

    public class WizardPage : Panel
    {
        private const int HeaderHeight = 64;
        private string _title = string.Empty, _description = string.Empty;
        private WizardPageStyle _style = WizardPageStyle.Standard;

        public WizardPage()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string Title
        {
            get { return _title; }
            set { _title = value ?? string.Empty; Invalidate(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; Invalidate(); }
        }

        public WizardPageStyle Style
        {
            get { return _style; }
            set { _style = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Wizard wizard = Parent as Wizard;
            Graphics g = e.Graphics;
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                if (_style == WizardPageStyle.Standard)
                {
                    g.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
                    int textWidth = Width - 20;
                    Image image = wizard == null ? null : wizard.HeaderImage;
                    if (image != null)
                    {
                        int w = Math.Min(image.Width, Width / 3), h = Math.Min(image.Height, HeaderHeight);
                        g.DrawImage(image, Width - w, 0, w, h);
                        textWidth -= w;
                    }
                    g.DrawString(_title, bold, Brushes.Black, 10, 8);
                    g.DrawString(_description, Font, Brushes.Black, new RectangleF(20, 26, textWidth - 10, HeaderHeight - 28));
                    g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
                }
                else
                {
                    g.FillRectangle(Brushes.White, ClientRectangle);
                    int left = 0;
                    Image image = wizard == null ? null : wizard.WelcomeImage;
                    if (image != null)
                    {
                        left = Math.Min(image.Width, Width / 3);
                        g.DrawImage(image, 0, 0, left, Height);
                    }
                    using (Font big = new Font(Font.FontFamily, 12f, FontStyle.Bold))
                        g.DrawString(_title, big, Brushes.Black, new RectangleF(left + 12, 12, Width - left - 24, 48));
                    g.DrawString(_description, Font, Brushes.Black, new RectangleF(left + 12, 64, Width - left - 24, Height - 76));
                }
            }
        }
    }
}
