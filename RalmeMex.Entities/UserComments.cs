/*
 * Stores one user comment on a checklist question as a sqlite-net row, with timestamp, author,
 * text, image file name and local photo path.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class UserComments
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public string ChecklistPK { get; set; }

        public int QuestionPK { get; set; }

        public string CommentTimestamp { get; set; }

        public string CommentUser { get; set; }

        public string CommentText { get; set; }

        public string ImageFileName { get; set; }

        public string PhotoLocalPath { get; set; }
    }
}
