using System;

namespace eTDSWizard.WinForm
{
    public partial class frmMainForm
    {
        private void InitializeComponent()
        {
            throw new NotImplementedException();
        }
    }
}
