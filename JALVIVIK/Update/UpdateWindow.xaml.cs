/*
 * Code-behind for the modal update dialog. It binds to the shared UpdateViewModel, lets the user
 * drag the window by any point, and closes the window. The update button starts MainUP.ExecUpdate
 * and closes the dialog at once.
 */
using JALVIVIK.Update.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace JALVIVIK.Update
{
    /// <summary>
    /// UpdateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateWindow : Window
    {
       
        public UpdateWindow()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
          
           // Because the dialog uses the singleton, the values ShowUpdateWindow sets just before
           // opening it are the ones shown.
           this.DataContext = UpdateViewModel.Instance;
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // DragMove throws unless the left button is down. The state check and the
                    // catch keep a stray click from escaping.
                    this.DragMove();
                }
            }
            catch (Exception)
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If nothing is cached, ExecUpdate only sends a request. The window closes without
                // waiting for the updater to start.
                MainUP.Instance.ExecUpdate();
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
