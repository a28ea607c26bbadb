using RalmeMex.Entities;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IUserCommentsRepository : IBaseRepository<Entities.UserComments>
    {
        /// <summary>
        /// Finds all user comments for a question key.
        /// </summary>
        /// <param name="id">Question key</param>
        List<Entities.UserComments> FindAllForQuestionKey(int id);

        /// <summary>
        /// Deletes every comment tied to the given question key.
        /// </summary>
        void DeleteAllForQuestionKey(int questionKey);

        /// <summary>
        /// Unlike the question key, the checklist key here is a string.
        /// </summary>
        void DeleteForChecklistKey(string checklistKey);
    }
}
