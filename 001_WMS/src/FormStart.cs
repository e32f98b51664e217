/*
 * A start form whose load handler only applies the shared system background color.
 */
using System;
using System.Windows.Forms;

using BaseForm;
using Common;

namespace WMS
{
    public partial class FormStart : FormBase
    {
        public FormStart()
        {
            InitializeComponent();
        }

        private void FormStart_Load(object sender, EventArgs e)
        {
            this.BackColor = FormFunc.sys_formBackColor;
        }
    }
}
