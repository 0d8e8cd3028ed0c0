using System.Windows.Controls;

namespace ScreenLib
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Empty control: its XAML holds only a blank Grid.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
