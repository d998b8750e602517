using System.Drawing;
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
            foreach (var c in form.Controls)
            {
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
