/*
 * Makes a button edit display its value as rendered rich text. Register adds an EditorClassInfo
 * that ties the editor name to the editor, this repository item, the view info type and one shared
 * painter instance. The item holds an inner RepositoryItemRichTextEdit (RichEdit) that carries the
 * formatting settings. The painter and the view info both read those settings: the painter builds
 * a rich-text view info on each paint and draws it with RichTextEditPainter.DrawRTF, and the view
 * info measures row height with it. The plain text editor is always hidden.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using System;
using System.Drawing;

using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemButtonRichTextEditExt : RepositoryItemButtonEdit, IDisposable
    {
        /// <summary>
        /// Backing field for Text; the setter calls OnPropertiesChanged only when the new value
        /// differs.
        /// </summary>
        private string _text;
        internal const string EditorName = "RepositoryItemButtonRichTextEditExt";
        static RepositoryItemButtonRichTextEditExt() {
            Register();
        }
        
        /// <summary>
        /// Not shown as a control of its own; it only supplies settings for rendering and measuring
        /// the rich text.
        /// </summary>
        RepositoryItemRichTextEdit _RichRI = new RepositoryItemRichTextEdit();
        public RepositoryItemButtonRichTextEditExt() {
            this.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        public RepositoryItemRichTextEdit RichEdit
        {
            get
            {
                return _RichRI;
            }
            set
            {
                _RichRI = value;

            }

        }
        public override TextEditStyles TextEditStyle
        {
            get
            {
                // Always HideTextEditor, and the setter discards any assigned value, so no text
                // box is ever shown and the painter draws the content.
                return TextEditStyles.HideTextEditor;
            }
            set
            {
                
            }
        }
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    this.OnPropertiesChanged();
                }
            }
        }
        public static void Register() {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(ButtonRichTextEditExt),
                typeof(RepositoryItemButtonRichTextEditExt), typeof(RichTextButtonEditViewInfo),
                new RichTextButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return  EditorName; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            // The item must be this type, because the as cast gives null otherwise. Its RichEdit
            // is changed in place (RTF format, HTML drawing off, images embedded in HTML export)
            // before being copied into this item's RichEdit.
            RepositoryItemButtonRichTextEditExt source = item as RepositoryItemButtonRichTextEditExt;
            source.RichEdit.AllowHtmlDraw = DefaultBoolean.False;
            source.RichEdit.DocumentFormat = DocumentFormat.Rtf;
            source.RichEdit.OptionsExport.Html.EmbedImages = true;
            RichEdit.Assign(source.RichEdit);
        }
    }
    public class RichTextButtonEditPainter : ButtonEditPainter
    {

        public RichTextButtonEditPainter()
        { 
        }
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
           
        }

        protected override void DrawText(ControlGraphicsInfoArgs info)
        {
            // Replaces plain text drawing, so the display text is rendered as RTF inside the
            // editor's content rectangle.
            RichTextEditPainter.DrawRTF(GetViewInfo(info), info.Cache);
        }
       
        RichTextEditViewInfo GetViewInfo(ControlGraphicsInfoArgs info)
        {
            RichTextButtonEditViewInfo viewInfo = info.ViewInfo as RichTextButtonEditViewInfo;
            RepositoryItemButtonRichTextEditExt item = viewInfo.Item as RepositoryItemButtonRichTextEditExt;
            // A new view info is built on every paint from the current content rectangle and
            // display text, and it is calculated with the current Graphics.
            RichTextEditViewInfo richViewInfo = new RichTextEditViewInfo(item.RichEdit);
            richViewInfo.Bounds = info.ViewInfo.ContentRect;
            richViewInfo.EditValue = info.ViewInfo.DisplayText;
            richViewInfo.CalcViewInfo(info.Graphics);
            return richViewInfo;
        }
       

    }
    public class RichTextButtonEditViewInfo : ButtonEditViewInfo, IHeightAdaptable
    {
        public RichTextButtonEditViewInfo(RepositoryItem item)
            : base(item)
        {
            
        }
        public int CalcHeight(GraphicsCache cache, int width)
        {
            RepositoryItemButtonRichTextEditExt item = Item as RepositoryItemButtonRichTextEditExt;
            RichTextEditViewInfo richViewInfo = new RichTextEditViewInfo(item.RichEdit);
            richViewInfo.EditValue = EditValue;
            // Gives the rich text height at this width plus 6 pixels of padding; for example, text
            // measuring 40 pixels gives 46. This measures EditValue, while painting uses
            // DisplayText.
            return richViewInfo.CalcHeight(width) + 6;
        }
       
    }

}
