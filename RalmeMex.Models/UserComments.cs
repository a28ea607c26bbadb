/*
 * A comment read from and written to JSON, with an optional image file name. JsonIgnore fields,
 * set only by app code, tie it to checklist and question keys and to a local photo path.
 */
using System;
using Newtonsoft.Json;
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class UserComments : BindableBase {
        private string photoLocalPath;

        [JsonProperty("CommentTimestamp")]
        public DateTime CommentTimestamp { get; set; }

        [JsonProperty("CommentUser")]
        public string CommentUser { get; set; }

        [JsonProperty("CommentText")]
        public string CommentText { get; set; }

        [JsonProperty("ImageFileName")]
        public string ImageFileName { get; set; }

        [JsonIgnore]
        public int Key { get; set; }

        [JsonIgnore]
        public string ChecklistPK { get; set; }

        [JsonIgnore]
        public int QuestionPK { get; set; }

        /// <summary>
        /// This is the only property here that notifies, so views refresh when the photo path is
        /// filled in later.
        /// </summary>
        [JsonIgnore]
        public string PhotoLocalPath { 
            get {
                return photoLocalPath;
            }
            set {
                photoLocalPath = value;
                RaisePropertyChanged(nameof(PhotoLocalPath));
            } 
        }
    }
}
