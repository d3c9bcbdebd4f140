using Microsoft.AspNetCore.Html;
using System;

namespace velveLix.Classess
{
    /// <summary>
    /// One table cell: the HTML to show, the raw object used to pick a default alignment, and
    /// optional CSS.
    /// </summary>
    public class RowCell
    {
        /// <summary>
        /// Wyrównanie tekstu do lewej.
        /// </summary>
        const string cAlignLeft = "text-left";

        /// <summary>
        /// Wyrównanie tekstu do środka.
        /// </summary>
        const string cAlignCenter = "text-center";

        /// <summary>
        /// Wyrównanie tekstu do prawej.
        /// </summary>
        const string cAlignRight = "text-right";

        /// <summary>
        /// Wyrównanie tekstu.
        /// </summary>
        public enum AlignEnum
        {
            Default,

            Left,

            Center,

            Right
        }

        /// <summary>
        /// Wartość komórki.
        /// </summary>
        public IHtmlContent Value;

        /// <summary>
        /// Obiekt komórki.
        /// </summary>
        public object Obj;

        /// <summary>
        /// Nazwa klasy CSS komórki.
        /// </summary>
        public string CssClass;

        /// <summary>
        /// Wyrównanie tekstu do komórki.
        /// </summary>
        public AlignEnum TextAlign;

        /// <summary>
        /// TextAlign stays Default, so Align falls back to the type of obj.
        /// </summary>
        public RowCell(IHtmlContent value, object obj)
        {
            this.Value = value;
            this.Obj = obj;
        }

        public RowCell(IHtmlContent value, object obj, AlignEnum textAlign)
        {
            this.Value = value;
            this.Obj = obj;
            this.TextAlign = textAlign;
        }

        public RowCell(IHtmlContent value, object obj, string cssClass)
        {
            this.Value = value;
            this.Obj = obj;
            this.CssClass = cssClass;
        }

        /// <summary>
        /// Typ obiektu w komórce.
        /// </summary>
        public Type ObjType
        {
            // A null object counts as string, so it aligns left.
            get => (this.Obj == null ? typeof(string) : this.Obj.GetType());
        }

        /// <summary>
        /// Nazwa klasy CSS wyrównania tekstu w komórce.
        /// </summary>
        public string Align
        {
            get
            {
                if (this.TextAlign == AlignEnum.Left)
                    return cAlignLeft;
                if (this.TextAlign == AlignEnum.Center)
                    return cAlignCenter;
                if (this.TextAlign == AlignEnum.Right)
                    return cAlignRight;
                else
                {
                    // With Default alignment, double and int align right, while DateTime, bool and
                    // TimeSpan align center. Every other type, including decimal and nullable
                    // values, aligns left.
                    Type objectType = this.ObjType;
                    if (objectType == typeof(double) || objectType == typeof(int))
                        return cAlignRight;
                    if (objectType == typeof(DateTime) || objectType == typeof(bool) || objectType == typeof(TimeSpan))
                        return cAlignCenter;
                    return cAlignLeft;
                }
            }
        }
    }
}
