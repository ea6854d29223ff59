/*
 * Abstract, serializable data holder describing one UI operation: how it is drawn (an image or an
 * image index, and a size), its name and tip text, and the handler, kind and dialog result used
 * when it is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Classes
{
    [Serializable]
    public abstract class BaseOperationItem
    {
        public System.Drawing.Image Image { get; set; }
        public int? ImageIndex { get; set; }

        public string OperationName { get; set; }

        public string OperationTip { get; set; }

        public EventHandler OperationHandler { get; set; }

        public System.Drawing.Size Size { get; set; }

        public object Tag { get; set; }

        public EnumOperationKind OperationKind { get; set; }

        public DialogResult DialogResult { get; set; }
    }
}
