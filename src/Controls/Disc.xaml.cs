/*
 * Shows a percentage label over a RoundProgress ring and picks a background visual state from the
 * progress type. Both properties are write-only and take values as progress arrives, and the label
 * fades in when it gets its first value.
 */
namespace BurningStudioProgress.controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using classes;

    /// <summary>
    /// Interaction logic for Disc.xaml
    /// </summary>
    [TemplateVisualState(Name = "NoBackground", GroupName = "BackgroundStates")]
    [TemplateVisualState(Name = "RedBackground", GroupName = "BackgroundStates")]
    [TemplateVisualState(Name = "BlueBackground", GroupName = "BackgroundStates")]
    public partial class Disc : UserControl {

        public Disc() {
            InitializeComponent();
            // Starts with no background and no transition, so nothing animates before a progress
            // type is set.
            VisualStateManager.GoToState(this, "NoBackground", false);
        }

        public Int32 Progress {
            set {
                Boolean textEmpty = String.IsNullOrWhiteSpace(progressText.Text);
                progressText.Text = value + "%";
                // The fade-in plays only when the label was blank before this set, so it runs on
                // the first value and not on later updates.
                if (textEmpty) {
                    progressText.BeginStoryboard((System.Windows.Media.Animation.Storyboard)Resources["progressTextFadeIn"]);
                }
                // Maps the percentage to the ring's fraction, e.g. 45 becomes 0.45.
                roundProgress.Progress = value / 100.0;
            }
        }

        public Constants.ProgressType ProgressType {
            set {
                // Any other value leaves the current background as it is.
                switch (value) {
                    case Constants.ProgressType.PROGRESS_TYPE_ENCODING: {
                            VisualStateManager.GoToState(this, "BlueBackground", true);
                            break;
                        }
                    case Constants.ProgressType.PROGRESS_TYPE_BURNING: {
                            VisualStateManager.GoToState(this, "RedBackground", true);
                            break;
                        }
                }
            }
        }
    }
}
