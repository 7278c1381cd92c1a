using System.Windows;
using System.Windows.Controls;

namespace KinectAntitheft_LoginWPF
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : System.Windows.Controls.UserControl
    {
        public Login()
        {
            // Loads Login.xaml; the named controls stay null until this runs.
            InitializeComponent();
        }    
    }
}
