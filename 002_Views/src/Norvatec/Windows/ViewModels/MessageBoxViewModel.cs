/*
 * Holds the title, message, button captions, details text and checkbox/button visibility flags for
 * a message box, and raises PropertyChanged from every setter so bound views refresh. Title,
 * OkText and CancelText fall back to fixed captions when unset or empty. Message and Details have
 * no fallback.
 */
using System.ComponentModel;

namespace Norvatec.Windows.ViewModels {
    public class MessageBoxViewModel : INotifyPropertyChanged {
        private string _title;
        private string _message;
        private string _okText;
        private string _cancelText;
        private string _details;
        private bool _isChecked;
        private bool _showCancelButton;
        private bool _showCheckbox;

        public event PropertyChangedEventHandler PropertyChanged;

        public MessageBoxViewModel() { }

        public string Title {
            get {
                // A null or empty title is replaced with the default and stored on read, without
                // raising PropertyChanged. Setting "" later makes the next read return "Message"
                // again.
                if (string.IsNullOrEmpty(this._title))
                    this._title = "Message";
                return this._title;
            }

            set {
                this._title = value;
                // This fires even when the new value equals the old one, because no setter
                // compares values before notifying.
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
            }
        }

        public string Message {
            get => this._message;
            set {
                this._message = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Message)));
            }
        }

        public string OkText {
            get {
                // The same lazy default as Title applies here. An empty caption is never returned,
                // so the OK button always has text.
                if (string.IsNullOrEmpty(this._okText))
                    this._okText = "OK!";
                return this._okText;
            }

            set {
                this._okText = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(OkText)));
            }
        }

        public string CancelText {
            get {
                // Read with ShowCancelButton false, this still yields "Cancel", because visibility
                // and caption are independent.
                if (string.IsNullOrEmpty(this._cancelText))
                    this._cancelText = "Cancel";
                return this._cancelText;
            }

            set {
                this._cancelText = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(CancelText)));
            }
        }

        public string Details {
            get => this._details;
            set {
                this._details = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Details)));
            }
        }

        public bool IsChecked {
            get => this._isChecked;
            set {
                this._isChecked = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        public bool ShowCancelButton {
            get => this._showCancelButton;
            set {
                this._showCancelButton = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowCancelButton)));
            }
        }

        public bool ShowCheckbox {
            get => this._showCheckbox;
            set {
                this._showCheckbox = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowCheckbox)));
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e) {
            // The delegate is copied into a local so that a subscriber removed between the null
            // check and the call cannot leave a null reference to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
