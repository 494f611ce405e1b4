/*
 * Renders a login form as an HTML table with three rows: a user-name label and text box, a
 * password label and password box, and a submit button beside a reset button. Each configurable
 * value is kept in the control's ViewState, and each getter falls back to a hard-coded default
 * when its key is absent. Render drives a fixed sequence of protected virtual helpers that open
 * and close table, row and cell tags around the writers for labels, inputs and buttons. The
 * colour, border and font properties reach the output only as inline styles on the outer table.
 * The id and name of every input are derived from ClientID, so they change with the control's
 * position among naming containers.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System;

namespace WelmeFen.MyControls.LoginUI
{

    /// <summary>
    /// The {0} in ToolboxData is replaced by the page's tag prefix when the control is dropped from
    /// the toolbox. Because the class derives from Control rather than WebControl, it has no
    /// built-in style properties and writes its own table styling.
    /// </summary>
    [
    DefaultProperty("UserName"),
    ToolboxData("<{0}:LoginUI runat=server></{0}:LoginUI>"),
    ]
    public class LoginUI : System.Web.UI.Control
    {
        /// <summary>
        /// Returns the stored text, or "demo_user" when nothing has been assigned to the ViewState
        /// slot.
        /// </summary>
        [
        Browsable(true),
        DefaultValue("demo_user")
        ]
        public string UserName
        {
            get
            {
                object o = ViewState["UserName"];
                return o == null ? "demo_user" : o.ToString();
            }
            set
            {
                ViewState["UserName"] = value;
            }

        }

        /// <summary>
        /// DefaultValue only tells the designer which value needs no markup. The getter's fallback
        /// is what supplies #e1e2e3 at run time, so the two must be changed together.
        /// WebColorConverter lets markup and the property grid accept colour names or hex strings.
        /// </summary>
        [
        Category("外观"),
        DefaultValue(typeof(Color), "#e1e2e3"),
        Description("设置或提取控件的背景颜色."),
        Bindable(true),
        Browsable(true),
        TypeConverter(typeof(WebColorConverter))
        ]
        public Color MyBackgroundColor
        {
            get
            {
                object o = ViewState["MyBackgroundColor"];
                // This is the colour used when nothing has been stored in ViewState, the DefaultValue above.
                return o == null ? Color.FromArgb(0xe1, 0xe2, 0xe3) : (Color)o;
            }
            set
            {
                ViewState["MyBackgroundColor"] = value;
            }
        }

        [
        Category("外观"),
        DefaultValue(typeof(Color), "#881122"),
        Description("设置或提取控件的文本颜色。"),
        Bindable(true),
        Browsable(true),
        TypeConverter(typeof(WebColorConverter))
        ]
        public Color MyForeColor
        {
            get
            {
                object o = ViewState["MyForeColor"];
                // With nothing stored, the text colour is 0x88, 0x11, 0x22, which
                // ColorTranslator.ToHtml later writes as #881122 and which matches the
                // DefaultValue above.
                return o == null ? Color.FromArgb(0x88, 0x11, 0x22) : (Color)o;
            }
            set
            {
                ViewState["MyForeColor"] = value;
            }
        }

        [
        Category("外观"),
        DefaultValue(BorderStyle.Solid),
        Description("边框样式，包括表格边框和控件边框"),
        Bindable(true),
        Browsable(true)
        ]
        public BorderStyle MyBorderStyle
        {
            get
            {
                object o = ViewState["MyBorderStyle"];
                // The unboxing cast needs a BorderStyle in the slot, and the setter below stores
                // exactly that type.
                return o == null ? BorderStyle.Solid : ((BorderStyle)(o));
            }
            set
            {
                ViewState["MyBorderStyle"] = value;
            }
        }

        [
        Category("外观"),
        DefaultValue(typeof(Unit), "1"),
        Description("边框宽度设置，包括表格宽度和控件按钮的宽度"),
        Bindable(true),
        Browsable(true)
        ]
        public Unit MyBorderWidth
        {
            get
            {
                object o = ViewState["MyBorderWidth"];
                // When no width has been stored, the border is 1 pixel wide.
                return o == null ? Unit.Pixel(1) : (Unit)o;
            }
            set
            {
                ViewState["MyBorderWidth"] = value;
            }
        }

        /// <summary>
        /// Becomes the value attribute of the submit input, so it is both the caption and the value
        /// posted under SubmitButtonName when that button is clicked.
        /// </summary>
        [
        Category("数据"),
        DefaultValue("提交"),
        Description("设置或提取\"提交\"按钮的文本"),
        Bindable(true),
        Browsable(true),
        ]
        public string SubmitButtonText
        {
            get
            {
                object o = ViewState["SubmitButtonText"];

                return o == null ? "提交" : o.ToString();
            }

            set
            {
                ViewState["SubmitButtonText"] = value;
            }
        }

        /// <summary>
        /// Used only as the caption of the reset input; a reset button is not sent with the form,
        /// so this text is never posted.
        /// </summary>
        [
        Category("外观"),
        DefaultValue("重填"),
        Description("设置或提取\"重填\"按钮上的文字"),
        Bindable(true),
        Browsable(true)
        ]
        public string ClearButtonText
        {
            get
            {
                object o = ViewState["ClearButtonText"];

                return o == null ? "重填" : o.ToString();
            }

            set
            {
                ViewState["ClearButtonText"] = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, which is handed to the font-family style unchanged.
        /// </summary>
        [
        Category("外观"),
        DefaultValue(""),
        Description("提供字体设置"),
        Bindable(true),
        Browsable(true)
        ]
        public string MyFontFamily
        {
            get
            {
                object o = ViewState["MyFontFamily"];

                return o == null ? string.Empty : o.ToString();
            }

            set
            {
                ViewState["MyFontFamily"] = value;
            }
        }

        [
        Category("外观"),
        DefaultValue(typeof(FontUnit), "12px"), 
        Description("设置字体大小的属性"),
        Bindable(true),
        Browsable(true)
        ]
        public FontUnit MyFontSize
        {
            get
            {
                object o = ViewState["MyFontSize"];

                // FontUnit.Parse reads the same "12px" text as the DefaultValue attribute, giving
                // a 12-pixel size that renders back as "12px".
                return o == null ? FontUnit.Parse("12px") : ((FontUnit)o);
            }
            set
            {
                ViewState["MyFontSize"] = value;
            }
        }
        [
        Category("外观"),
        DefaultValue(false),
        Description("设置字体是否加粗的属性"),
        Bindable(true),
        Browsable(true)
        ]
        public bool MyFontBold
        {
            get
            {
                object o = ViewState["MyFontBold"];

                // An absent slot yields false without calling Convert; a stored boxed true
                // converts to true.
                return o != null &&Convert.ToBoolean(o);
            }
            set
            {
                ViewState["MyFontBold"] = value;
            }
        }

        /// <summary>
        /// Written as text straight into the first cell of the first row, with no label element
        /// around it.
        /// </summary>
        [
        Category("外观"),
        DefaultValue("用户名:"),
        Description("设置或提取用户名标签的属性"),
        Bindable(true),
        Browsable(true),
        ]
        public string NameLabelName
        {
            get
            {
                object o = ViewState["NameLabelName"];

                return o == null ? "用户名:" : o.ToString();
            }

            set
            {
                ViewState["NameLabelName"] = value;
            }
        }
        [
        Category("外观"),
        DefaultValue("密码:"),
        Description("设置或提取密码标签的属性"),
        Bindable(true),
        Browsable(true)
        ]
        public string PwdLabelName
        {
            get
            {
                object o = ViewState["PwdLabelName"];

                return o == null ? "密码:" : o.ToString();
            }

            set
            {
                ViewState["PwdLabelName"] = value;
            }
        }


        /// <summary>
        /// Derived names are hidden from the property grid and kept out of designer serialization
        /// because they are recomputed from ClientID on every read. With a ClientID of LoginUI1
        /// this yields LoginUI1_SubmitButton. Ids use an underscore and the matching names use a
        /// colon, so each input's id and name differ.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string SubmitButtonClientID
        {
            get
            {
                return ClientID + "_SubmitButton";
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string ClearButtonClientID
        {
            get
            {
                return ClientID + "_ClearButton";
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string SubmitButtonName
        {
            get
            {
                // A colon joins ClientID and the part name, for example LoginUI1:SubmitButton, and
                // this string is the key under which the browser posts the field.
                return ClientID + ":" + "SubmitButton";
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string ClearButtonName
        {
            get
            {
                return ClientID + ":" + "ClearButton";
            }
        }
        
        /// <summary>
        /// Becomes the id of the text box, for example LoginUI1_UserName, so client script can
        /// locate it from the control's ClientID.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string UserNameID
        {
            get
            {
                return ClientID + "_" + "UserName";
            }
        }

        /// <summary>
        /// Form key of the typed user name in the posted data, for example LoginUI1:UserName.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string UserNameName
        {
            get
            {
                return ClientID + ":" + "UserName";
            }
        }

        /// <summary>
        /// Id of the password box, built the same way as UserNameID, for example LoginUI1_UserPwd.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string UserPwdID
        {
            get
            {
                return ClientID + "_" + "UserPwd";
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string UserPwdName
        {
            get
            {
                return ClientID + ":" + "UserPwd";
            }
        }
        
        /// <summary>
        /// Each begin helper pushes a tag on the writer's stack, and each end helper pops the
        /// innermost one. The calls must therefore stay paired and nested in this order, or the
        /// closing tags no longer match their openings. The result is one table of three rows with
        /// two cells each.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            
            RenderTableBegin( writer);

            RenderTrBegin( writer);

            RenderTdBegin( writer);
            RenderNameLabel( writer);
            RenderTdEnd( writer);

            RenderTdBegin( writer);
            RenderNameInput( writer);
            RenderTdEnd( writer);

            RenderTrEnd( writer);


            RenderTrBegin( writer);

            RenderTdBegin( writer);
            RenderPwdLabel( writer);
            RenderTdEnd( writer);

            RenderTdBegin( writer);
            RenderPwdInput( writer);
            RenderTdEnd( writer);

            RenderTrEnd( writer);


            RenderTrBegin( writer);

            RenderTdBegin( writer);
            RenderSubmitButton( writer);
            RenderTdEnd( writer);

            RenderTdBegin( writer);
            RenderClearButton( writer);
            RenderTdEnd( writer);
            

            RenderTrEnd( writer);

            // Must come last so that it pops the table tag rather than a row or cell.
            RenderTableEnd( writer);


        }

        /// <summary>
        /// Attributes and styles queued by AddAttribute and AddStyleAttribute attach only to the
        /// next RenderBeginTag. That is why all of them precede the Table tag and none reach the
        /// inner rows, cells or inputs. An override that adds its own attributes must also do so
        /// before that call.
        /// </summary>
        protected virtual void RenderTableBegin(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

            // ColorTranslator.ToHtml turns the default background into #E1E2E3. The enum's name,
            // such as Solid, is used as the CSS border-style keyword.
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(MyBackgroundColor));
            writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, MyBorderStyle.ToString());
            // Formatting with the invariant culture keeps any decimal separator a dot whatever the
            // server's culture; the default width writes as 1px.
            writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, MyBorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, MyFontFamily);
            writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MyFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(MyForeColor));

            // The table carries the bare ClientID, and the input and button ids extend it with a
            // suffix.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
        }

        /// <summary>
        /// Pops the table tag opened in RenderTableBegin; it relies on every row and cell having
        /// been closed first.
        /// </summary>
        protected virtual void RenderTableEnd(HtmlTextWriter writer)
        {
            writer.RenderEndTag();
        }

        protected virtual void RenderTrBegin(HtmlTextWriter writer)
        {
           writer.RenderBeginTag(HtmlTextWriterTag.Tr);
        }

        protected virtual void RenderTrEnd(HtmlTextWriter writer)
        {
            writer.RenderEndTag();
        }

        protected virtual void RenderTdBegin(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
        }

        protected virtual void RenderTdEnd(HtmlTextWriter writer)
        {
            writer.RenderEndTag();
        }

        protected virtual void RenderNameLabel(HtmlTextWriter writer)
        {
            writer.Write(NameLabelName);
        }

        /// <summary>
        /// Each render writes an empty value attribute, so the text box starts blank on every
        /// response.
        /// </summary>
        protected virtual void RenderNameInput(HtmlTextWriter writer)
        {
            
            writer.AddAttribute(HtmlTextWriterAttribute.Id, UserNameID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UserNameName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
            // The type is written as Text; browsers treat type values without regard to case.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Text");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        protected virtual void RenderPwdLabel(HtmlTextWriter writer)
        {
            writer.Write(PwdLabelName);
        }

        /// <summary>
        /// Same shape as the name input, but type Password makes the browser mask the typed
        /// characters.
        /// </summary>
        protected virtual void RenderPwdInput(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, UserPwdID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UserPwdName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Password");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Type Submit makes the button post the enclosing form, sending SubmitButtonName paired
        /// with SubmitButtonText.
        /// </summary>
        protected virtual void RenderSubmitButton(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, SubmitButtonClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, SubmitButtonName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SubmitButtonText);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Submit");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();        
        }

        protected virtual void RenderClearButton(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClearButtonClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, ClearButtonName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ClearButtonText);
            // Type Reset returns every field of the enclosing form to its initial value without
            // posting. For the two inputs above, that value is the empty string written in their
            // value attributes.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Reset");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
