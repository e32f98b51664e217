using WeifenLuo.WinFormsUI.Docking;

namespace BaseForm
{
    /// <summary>
    /// 所有程序窗體的基類，停靠在主窗體的 DockPanel 中
    /// </summary>
    public class FormBase : DockContent
    {
        /// <summary>
        /// 以指定標題停靠顯示
        /// </summary>
        public void ShowDock(DockPanel dockPanel, string caption)
        {
            this.Text = caption;
            this.Show(dockPanel);
        }
    }
}
