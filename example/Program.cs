using System;
using System.Linq;
using KinectAntiTheft_BL;
using Kinect_Repository;

namespace Example
{
    /// <summary>
    /// Hosts the sign-in view model as the desktop program does, without its window.
    /// Usage: Example USER PASSWORD [EMAIL] MINUTES   (with an e-mail: register)
    ///        Example new                             (new user: wipe the stored data)
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 && (args.Length < 3 || args.Length > 4))
            {
                Console.WriteLine("usage: Example USER PASSWORD [EMAIL] MINUTES | Example new");
                return 2;
            }
            var viewModel = new LoginViewModel();
            var user = viewModel.User;
            Console.WriteLine("Opened: mode={0} name={1} guid={2} minutes={3}", user.ModeUser, user.UserName, user.ApplicationGuid, viewModel.TimeoutMinutes);
            try
            {
                if (args.Length == 1)
                {
                    viewModel.NewUserCommand.Execute(null);
                }
                else
                {
                    user.UserName = args[0];
                    user.UserPassword = args[1];
                    user.UserEmail = args.Length == 4 ? args[2] : null;
                    viewModel.TimeoutMinutes = int.Parse(args.Last());
                    if (viewModel.LoginCommand.CanExecute(user)) viewModel.LoginCommand.Execute(user);
                    else Console.WriteLine("Input: " + user.Error);
                }
            }
            catch (Exception ex)
            {
                // Closing the WPF window is the command's last step; WPF does not load under Mono.
                Console.WriteLine("Window: " + ex.Message);
            }
            Console.WriteLine("Error: " + viewModel.Error);
            var stored = new SettingsApplication();
            stored.Load();
            Console.WriteLine("Stored: name={0} guid={1} seconds={2}", stored.UserName, stored.ApplicationGuid, stored.TimeLimitSeconds);
            return 0;
        }
    }
}
