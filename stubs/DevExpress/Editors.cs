// Stand-in for the DevExpress editors (XtraEditors), which can't be had here: each editor is
// the WinForms control that does the same work, with the members that this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        private Font font;
        internal Action<Font> FontChanged;

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                FontChanged?.Invoke(value);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Ellipsis, Clear, Search }

    public class EditorButton
    {
        public ButtonPredefines Kind { get; private set; }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Clear) { }
    }

    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search) { }
    }

    /// <summary>The settings of a text editor; its Click and KeyDown are raised from the control.</summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        internal Control Owner;

        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        /// <summary>
        /// NullText and NullValuePrompt are only stored here and never shown, while DevExpress
        /// displays them when the editor has no value.
        /// </summary>
        public string NullText { get; set; } = "";
        public string NullValuePrompt { get; set; } = "";

        public event EventHandler Click;
        public event KeyEventHandler KeyDown;

        internal RepositoryItemTextEdit(Control owner)
        {
            Owner = owner;
            Appearance.FontChanged = f => owner.Font = f;
        }

        internal void RaiseClick(EventArgs e) => Click?.Invoke(Owner, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(Owner, e);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckBox owner;

        internal RepositoryItemCheckEdit(CheckBox owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A lookup's list: its rows, the column it shows and the column it gives.</summary>
    public class RepositoryItemSearchLookUpEdit : RepositoryItemTextEdit
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        internal RepositoryItemSearchLookUpEdit(SearchLookUpEdit owner) : base(owner) { }

        public XtraGrid.Views.Grid.GridView View { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Bind(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value; Bind(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value; Bind(); }
        }

        private void Bind()
        {
            var box = (SearchLookUpEdit)Owner;
            box.DataSource = null;
            box.DisplayMember = displayMember;
            box.ValueMember = valueMember;
            box.DataSource = dataSource;
            box.SelectedIndex = -1;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; protected set; }

        public object EditValue
        {
            get { return Text; }
            // EditValue is the control's text here, so a null that is set reads back as an empty
            // string. In DevExpress, EditValue keeps the object that was assigned.
            set { Text = Convert.ToString(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(e);
        }
    }

    public class SearchControl : TextEdit
    {
    }

    /// <summary>A drop-down list that shows DisplayMember and gives ValueMember as EditValue.</summary>
    public class SearchLookUpEdit : ComboBox
    {
        public SearchLookUpEdit()
        {
            // A plain drop-down list with no search box here, unlike the DevExpress
            // SearchLookUpEdit, whose popup grid has a find panel.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemSearchLookUpEdit(this);
        }

        public RepositoryItemSearchLookUpEdit Properties { get; private set; }

        public object EditValue
        {
            get { return SelectedIndex < 0 ? null : SelectedValue; }
            set
            {
                if (value == null || DataSource == null) SelectedIndex = -1;
                else SelectedValue = value;
            }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.FontChanged = f => Font = f;
        }

        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
