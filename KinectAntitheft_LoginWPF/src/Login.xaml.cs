using System.Windows;
using System.Windows.Controls;
using KinectAntiTheft_BL;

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

        /// <summary>
        /// A PasswordBox can't be bound, so the password is handed to the view model's user here.
        /// </summary>
        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as LoginViewModel;
            if (viewModel != null) viewModel.User.UserPassword = txtPassword.Password;
        }

        /// <summary>
        /// Cancel closes the hosting window.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
