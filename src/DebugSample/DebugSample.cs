using System;
using System.Collections.Generic;

namespace DebugSample
{
    [Flags]
    public enum Alignment
    {
        None = 0,
        Left = (1 << 0),
        Right = (1 << 1),
        HorizontalCenter = (1 << 2),
        Top = (1 << 3),
        Bottom = (1 << 4),
        VerticalCenter = (1 << 5),

        TopLeft = (Top | Left),
        TopRight = (Top | Right),
        TopCenter = (Top | HorizontalCenter),
        BottomLeft = (Bottom | Left),
        BottomRight = (Bottom | Right),
        BottomCenter = (Bottom | HorizontalCenter),
        CenterLeft = (VerticalCenter | Left),
        CenterRight = (VerticalCenter | Right),
        Center = (VerticalCenter | HorizontalCenter),
    }

    public enum DebugCommandMessage
    {
        /// <summary>
        /// Standard Log.
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Error.
        /// </summary>
        Error = 2,

        /// <summary>
        /// Warning.
        /// </summary>
        Warning = 3,
    }

    public delegate void DebugCommandExecute(IDebugCommandHost host, string command, IList<string> arguments);

    public interface IDebugEchoListner   {
        /// <summary>
        /// Echo text.
        /// </summary>
        /// <param name="messageType">Debug command message type.</param>
        /// <param name="text">The text to echo.</param>
        void Echo(DebugCommandMessage messageType, string text);
    }

    public interface IDebugCommandExecutioner
    {
        /// <summary>
        /// Execute debug command.
        /// </summary>
        /// <param name="command">A raw string of the command.</param>
        void ExecuteCommand(string command);
    }

    public interface IDebugCommandHost : IDebugEchoListner, IDebugCommandExecutioner
    {
        /// <summary>
        /// Register the debug command.
        /// </summary>
        /// <param name="command">Name of the command.</param>
        /// <param name="description">Description text.</param>
        /// <param name="callback">Action when command is invoked.</param>
        void RegisterCommand(string command, string description, DebugCommandExecute callback);
        /// <summary>
        /// Unregister the debug command.
        /// </summary>
        /// <param name="command">Name of the command.</param>
        void UnregisterCommand(string command);

        /// <summary>
        /// Echo text.
        /// </summary>
        /// <param name="text">The text to echo.</param>
        void Echo(string text);
        /// <summary>
        /// Echo text as Warning type.
        /// </summary>
        /// <param name="text">The text to echo.</param>
        void EchoWarning(string text);
        /// <summary>
        /// Echo text as Error type.
        /// </summary>
        /// <param name="text">The text to echo.</param>
        void EchoError(string text);

        /// <summary>
        /// Set listner to all messages from console.
        /// </summary>
        void RegisterEchoListner(IDebugEchoListner listner);
        /// <summary>
        /// Remove listner to messages from console.
        /// </summary>
        void UnregisterEchoListner(IDebugEchoListner listner);

        /// <summary>
        /// Make host debug any other command ececutioner.
        /// </summary>
        /// <param name="executioner">Executioner.</param>
        void PushExecutioner(IDebugCommandExecutioner executioner);
        /// <summary>
        /// Disconnect recent executioner.
        /// </summary>
        void PopExecutioner();
    }
}
