namespace SecondOpinion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// An email of a topic's CC/recipient list and whether it still has to be told of the topic
    /// ("New") or was told ("Existing").
    /// </summary>
    [Serializable]
    public class TopicEmail
    {
        public string Email { get; set; }
        public string IsNewEmail { get; set; }
    }

    /// <summary>
    /// A topic's comma-separated email column (CCReferrer, CCPatient, RecipientSpecialists) as a
    /// list; the column's "...NewEmail" flag is "New" while an email of it is new.
    /// </summary>
    [Serializable]
    public class TopicEmailList : List<TopicEmail>
    {
        readonly Action<string> _write, _flag;

        public TopicEmailList(string emails, Action<string> write, Action<string> flag)
        {
            _write = write;
            _flag = flag;
            AddRange(Split(emails).Select(x => new TopicEmail { Email = x }));
        }

        static IEnumerable<string> Split(string emails)
        {
            return (emails ?? "").Split(',', ';').Select(x => x.Trim()).Where(x => x.Length > 0);
        }

        public void SetNewEmailStatus(string emails)
        {
            foreach (string email in Split(emails))
            {
                var item = this.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                    Add(new TopicEmail { Email = email, IsNewEmail = "New" });
                else if (item.IsNewEmail != "Existing")
                    item.IsNewEmail = "New";
            }
            if (_flag != null)
                _flag(this.Any(x => x.IsNewEmail == "New") ? "New" : "");
        }

        public void SetEmail(string emails)
        {
            var list = Split(emails).ToList();
            RemoveAll(x => !list.Contains(x.Email, StringComparer.OrdinalIgnoreCase));
            _write(string.Join(",", list));
        }

        public List<string> GetEmailsListForUsersWithNewEmail()
        {
            return this.Where(x => x.IsNewEmail == "New").Select(x => x.Email).ToList();
        }
    }
}
