/*
 * Shows one of two images and swaps them through the Normal and Hover visual states as the mouse
 * enters and leaves. The image properties read and write the named image elements directly, so
 * each holds whatever source was last set.
 */
namespace BurningStudioProgress.Controls {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    /// <summary>
    /// Interaction logic for HoverButton.xaml
    /// </summary>
    [TemplateVisualState(Name = "Normal", GroupName = "ButtonStates")]
    [TemplateVisualState(Name = "Hover", GroupName = "ButtonStates")]
    public partial class HoverButton : UserControl{
        public HoverButton() {
            InitializeComponent();
            // Starts in Normal without a transition so the hover image is not visible when the
            // control loads.
            VisualStateManager.GoToState(this, "Normal", false);
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e) {
            VisualStateManager.GoToState(this, "Hover", true);
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e) {
            VisualStateManager.GoToState(this, "Normal", true);
        }
        
        public ImageSource NormalImageSource {
            get { return normalImage.Source; }
            set { normalImage.Source = value; }
        }

        public ImageSource HoverImageSource {
            get { return hoverImage.Source; }
            set { hoverImage.Source = value; }
        }
    }
}
