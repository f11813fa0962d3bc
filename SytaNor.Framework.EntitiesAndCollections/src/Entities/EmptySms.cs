/*
 * A placeholder Sms that reports MessageType.Empty and has an empty LocalCode; SmsCollection.Find
 * returns it when no code matches.
 */
namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// Summary description for EmptySms.
	/// </summary>
    [System.Serializable]
	public class EmptySms : Sms
	{
		public EmptySms()
		{
            this.LocalCode=string.Empty;
		}

        public override MessageType Type
        {
            get { return MessageType.Empty; }
        }
	}
}
