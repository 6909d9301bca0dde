using System;

namespace Verifier.Device
{
    /// <summary>
    /// Arguments of the connection control event of a device.
    /// </summary>
    public class ConnectionControlEventArgs : System.EventArgs
    {
        /// <summary>
        /// _id tells handlers which message this is; _text carries free text, mainly for User
        /// messages.
        /// </summary>
        private ConnectionControlMessages _id;
        private string _text ;
        /// <summary>
        /// Gets/Sets the ID of the Event.
        /// </summary>
        public ConnectionControlMessages ID
            {
                get
                    {
                        return _id;
                    }
                set
                    {
                        _id = value;
                    }
            }

        /// <summary>
        /// Gets/Sets the Text for the Event, 
        /// useful when used with User type events.
        /// </summary>
        public string Text
            {
                get
                    {
                        return _text;
                    }
                set
                    {
                        _text = value;
                    }
            }

        /// <summary>
        /// Initializes a new instance of the ConnectionControlEventArgs class, 
        /// with the specified Id.
        /// </summary>
        /// <param name="id">ID of the event.</param>
        public ConnectionControlEventArgs(ConnectionControlMessages id)
            {
                _id = id;
                // Text starts as an empty string, so handlers can read it without a null check.
                // The other constructors store the text as given, which may be null.
                _text = "";
            }

        /// <summary>
        /// Initializes a new instance of the ConnectionControlEventArgs class, 
        /// with the specified Text for the user event.
        /// </summary>
        /// <param name="text">Message to show in the user event.</param>
        public ConnectionControlEventArgs(string text)
            {
                // A text-only event is always a User message.
                _id = ConnectionControlMessages.User;
                _text = text;
            }

        /// <summary>
        /// Initializes a new instance of the ConnectionControlEventArgs class, 
        /// with the specified Id and the specified Text for the user event.
        /// </summary>
        /// <param name="id">ID of the event.</param>
        /// <param name="text">Message to show in the user event.</param>
        public ConnectionControlEventArgs(ConnectionControlMessages id, string text)
            {
                // Any id may be paired with text here, not only User.
                _id = id;
                _text = text;
            }

    }
}
