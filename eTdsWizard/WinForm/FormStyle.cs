/*
 * Applies one fixed look to a form and all controls nested in it. UseTheme styles the form itself,
 * then walks its control tree and hands each text box, label or button to a matching private
 * overload.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace eTDSWizard.WinForm
{
    public class FormStyle
    {
        #region Style for each control
        private static void ApplyTheme(TextBox c)
        {
            c.Font = new Font("Arial", 10);
        }
        private static void ApplyTheme(Label c)
        {
            c.Font = new Font("Arial", 10);
            c.ForeColor = Color.Black;
        }
        private static void ApplyTheme(Button c)
        {
            c.Font = new Font("Arial", 10);
            c.ForeColor = Color.White;
            c.BackColor = System.Drawing.ColorTranslator.FromHtml("#FF9900");
            // Every button gets the same fixed 100 by 25 pixel size, whatever its text.
            c.Height = 25;
            c.Width = 100;

        }

        #endregion

        private static void ApplyTheme(Form c)
        {
            c.Font = new Font("Arial", 10);
            c.BackColor = Color.White;
            c.ForeColor = Color.Black;
            c.Width = 500;
            c.Height = 500;
        }

        //Traverse all the controls in the form
        public static void UseTheme(Form form)
        {
            ApplyTheme(form);
            List<Control> lstControls = form.Controls.Cast<Control>().ToList();
            // Count is re-read on every pass, so children appended inside the loop are visited
            // too, reaching every nesting depth in breadth-first order.
            for (int intControl = 0; intControl < lstControls.Count; intControl++)
            {
                var c = lstControls[intControl];
                lstControls.AddRange(c.Controls.Cast<Control>());
                // Matching uses the exact runtime type name, so controls of classes derived from
                // TextBox, Label or Button are left unstyled.
                switch (c.GetType().ToString())
                {
                    case "System.Windows.Forms.TextBox":
                        ApplyTheme((TextBox)c);
                        break;
                    case "System.Windows.Forms.Label":
                        ApplyTheme((Label)c);
                        break;
                    case "System.Windows.Forms.Button":
                        ApplyTheme((Button)c);
                        break;
                }

            }
        }
    }
}
