/*
 * Keeps the list of messages fetched through requestManager and tracks which ones are new between
 * refreshes. Messages are value-type structs matched by date and subject. A message is tied to a
 * site when the site title appears in its subject, and it is looked up or replaced by id.
 * refreshSitesMessages replaces the whole list and raises newMessages with the fetched messages
 * not already present. It raises the event only when the list held messages before, so the first
 * load and a load after clearMessages raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WebM
{
    public class MessagesClass
    {
        public struct MessageStruct
        {
            public Google.WebmasterTools.Messages message;
            public string date;
            public string subject;
            public string text;
            public bool read;
            public string id;
            public string siteTitle;
            
            public MessageStruct(string date, string subject, string text, bool read, string id)
            {
                this.message = null;
                this.date = date;
                this.subject = subject;
                this.text = text;
                this.read = read;
                this.id = id;
                this.siteTitle = null;
            }

            /// <summary>
            /// Two messages count as the same when date and subject match; id, text and read state
            /// are ignored.
            /// </summary>
            public bool isMessage(MessageStruct mess)
            {
                if (this.date == mess.date && this.subject == mess.subject)
                    return true;

                return false;
            }

            /// <summary>
            /// The match ignores case, and the first site in list order whose title occurs in the
            /// subject wins. Because this is a struct, the title is set only on this copy, so a
            /// copy read from a list must be stored back.
            /// </summary>
            public string getAndSetSiteTitle(List<string> sites)
            {
                foreach (string site in sites)
                    if (this.subject.ToLower().Contains(site.ToLower()))
                    {
                        this.siteTitle = site;
                        return site;
                    }

                return null;
            }
            /// <summary>
            /// Returned by the indexer when no id matches; all of its strings are empty.
            /// </summary>
            public static MessageStruct empty = new MessageStruct("", "", "", false, "");
        }

        public List<MessageStruct> messages;

        public delegate void newMessagesDelegate(List<MessageStruct> messages);
        public event newMessagesDelegate newMessages;

        public MessagesClass()
        {
            messages = new List<MessageStruct>();
        }

        /// <summary>
        /// Get returns the first entry with that id. Set replaces every entry with that id and does
        /// nothing when none matches.
        /// </summary>
        public MessageStruct this[string ID]
        {
            get
            {
                for (int i = 0; i < messages.Count; i++)
                    if (messages[i].id == ID)
                        return messages[i];
                return MessageStruct.empty;
            }
            set
            {
                for (int i = 0; i < messages.Count; i++)
                    if (messages[i].id == ID)
                        messages[i] = value;
            }
        }

        public List<MessageStruct> getSiteMessages(string siteTitle)
        {
            List<MessageStruct> siteMessages = new List<MessageStruct>();
            try
            {
                foreach (MessageStruct message in messages)
                {
                    // This match is case-sensitive, unlike setSiteTitlesForMessages, which
                    // compares lower-cased text.
                    if (message.subject.Contains(siteTitle))
                        siteMessages.Add(message);
                }
            }
            catch (Exception error)
            {
                LogFile.writeLogFile(error, "Get Site " + siteTitle + " Messages Error");
            }

            return siteMessages;
        }

        /// <summary>
        /// Returns the messages whose subject names none of the given sites. Removal uses the
        /// struct's field-by-field equality, which finds the entries because they came from the
        /// same list.
        /// </summary>
        public List<MessageStruct> getUserMessages(List<SiteClass> sites)
        {
            List<MessageStruct> userMessages = new List<MessageStruct>();
            userMessages.AddRange(messages);

            try
            {
                foreach (SiteClass site in sites)
                {
                    if (userMessages.Count == 0)
                        break;

                    List<MessageStruct> siteMessages = getSiteMessages(site.siteTitle);
                    foreach (MessageStruct siteMessage in siteMessages)
                        userMessages.Remove(siteMessage);
                }
            }
            catch (Exception error)
            {
                LogFile.writeLogFile(error, "Get User Messages Error");
            }

            return userMessages;
        }

        public void readMessage(MessageStruct message)
        {
            this[message.id] = requestManager.readMessageUsingAPI(message);
        }

        /// <summary>
        /// Removes locally only after the API reports success. List.Remove compares all fields, so
        /// the argument must equal the stored entry, including read and siteTitle. Returns true
        /// only if both steps succeed.
        /// </summary>
        public bool deleteMessage(Settings appSettings, MessageStruct message)
        {
            if (requestManager.deleteMessageUsingAPI(appSettings, message))
            {
                if (messages.Remove(message))
                    return true;
                else return false;
            }
            return false;
        }

        public bool hasMessage(MessageStruct message)
        {
            foreach (MessageStruct msg in messages)
                if (msg.isMessage(message))
                    return true;
            return false;
        }

        /// <summary>
        /// Sites form the outer loop, so when several titles occur in one subject the last site in
        /// the list wins. Each entry is copied, changed and stored back because the list holds
        /// structs.
        /// </summary>
        private void setSiteTitlesForMessages(List<SiteClass> sites)
        {
            foreach (SiteClass site in sites)
            {
                for (int i = 0; i < this.messages.Count; i++)
                    if (this.messages[i].subject.ToLower().Contains(site.siteTitle.ToLower()))
                    {
                        MessageStruct message = this.messages[i];
                        message.siteTitle = site.siteTitle;
                        this.messages[i] = message;
                    }
            }
        }

        public void refreshSitesMessages(Settings appSettings, List<SiteClass> sites)
        {
            // This local named newMessages hides the event, hence this.newMessages below.
            MessagesClass newMessages = requestManager.getMessagesUsingAPI(appSettings);
            if (sites != null)
                newMessages.setSiteTitlesForMessages(sites);

            List<MessageStruct> messagesList = new List<MessageStruct>();
            // Every fetched message missing from the local list is new, also when others were
            // deleted meanwhile and the count did not grow.
            foreach (MessageStruct message in newMessages.messages)
                if (!hasMessage(message))
                    messagesList.Add(message);

            if (messages.Count > 0 && messagesList.Count > 0)
                if (this.newMessages != null)
                    this.newMessages.Invoke(messagesList);

            this.messages = newMessages.messages;
        }

        public void clearMessages()
        {
            this.messages.Clear();
        }
    }
}
