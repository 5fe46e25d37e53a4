using System;

namespace SecondOpinion
{
    /// <summary>
    /// The control that adds a comment; pages handle its CommentSaved event.
    /// </summary>
    public class NewCommentControl : SOBaseUserControl
    {
        public class CommentSavedEventArgs : EventArgs
        {
        }
    }
}
