// Replacement for the commercial Crownwood.DotNetMagic tab control, which no registry serves. Built on
// the framework's TabControl and TabPage, with only the members the client uses; the colour and
// layout options are kept but have no effect.
using System;
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>Raised after the selected page changed, with the page left and the page selected.</summary>
    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    public class TabControl : System.Windows.Forms.TabControl
    {
        private TabPage selectedPage;

        public bool AllowDragReorder { get; set; }
        public bool BoldSelectedPage { get; set; }
        public bool DragOverSelect { get; set; }
        public bool IDEPixelArea { get; set; }
        public bool PositionTop { get; set; }
        public bool ShrinkPagesToFit { get; set; }
        public bool TextTips { get; set; }

        public event SelectTabHandler SelectionChanged;

        public new TabPage SelectedTab
        {
            get { return (TabPage)base.SelectedTab; }
            set { base.SelectedTab = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabPage oldPage = selectedPage;
            selectedPage = SelectedTab;
            if (SelectionChanged != null && oldPage != selectedPage)
                SelectionChanged(this, oldPage, selectedPage);
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }

        public bool Selected
        {
            get { return Parent is TabControl && ((TabControl)Parent).SelectedTab == this; }
            set
            {
                if (value && Parent is TabControl)
                    ((TabControl)Parent).SelectedTab = this;
            }
        }
    }
}
