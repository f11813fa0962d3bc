/*
 * Message is the abstract base of the spedition entities. It holds the job identity and timeline,
 * status, result, attachments and notification addresses, and leaves Type, IsValid and
 * ToSearchString to subclasses. Both Equals overloads count two messages as equal when their Type
 * and LocalCode match.
 */
using System;
using System.Collections.Generic;

using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	public abstract class Message : IMessage, IEntity {
		
		//Properties
		private string _localCode = string.Empty; // Il LocalCode è un codice univoco locale al progetto che serve da identificativo univoco
		public string LocalCode {
			get { return _localCode; }
			set { _localCode = value; }
		}
		private string _jobCode = string.Empty;
		public string JobCode {
			get { return _jobCode; }
			set { _jobCode = value; }
		}
		private DateTime? _jobInserted = null;
		public DateTime? JobInserted {
			get { return _jobInserted; }
			set { _jobInserted = value; }
		}
		private DateTime? _jobStarted = null;
		public DateTime? JobStarted {
			get { return _jobStarted; }
			set { _jobStarted = value; }
		}
		private string _jobPath = string.Empty;
		public string JobPath {
			get { return _jobPath; }
			set { _jobPath = value; }
		}
		private DateTime? _deliveryTime = null;
		public DateTime? DeliveryTime {
			get { return _deliveryTime; }
			set { _deliveryTime = value; }
		}
		private DateTime? _jobFinished = null;
		public DateTime? JobFinished {
			get { return _jobFinished; }
			set { _jobFinished = value; }
		}
		/// <summary>
		/// This stays null until it is set; nothing in this class allocates it.
		/// </summary>
		private List<string> _notificationEmails = null;
		public List<string> NotificationEmails {
			get { return _notificationEmails; }
			set { _notificationEmails = value; }
		}
		private SpeditionStatus _status;
		public SpeditionStatus Status {
			get { return _status; }
			set { _status = value; }
		}
		private Result _result;
		public Result SpeditionResult {
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// This stays null until a subclass assigns a collection. Fax constructors do so, and Voice
		/// constructors do not.
		/// </summary>
		private FileAttachmentCollection _fileslist = null;
		public FileAttachmentCollection Attachments {
			get { return _fileslist; }
			set { _fileslist = value; }
		}
				
		//Metodi e funzioni abstract-virtual
		public abstract MessageType Type {
			get;
		}
		public abstract string ToSearchString();
		public abstract Validation IsValid();

		/// <summary>
		/// Subclasses append it after each field in ToSearchString, so a search string splits into
		/// fields on this character.
		/// </summary>
		protected const string SEARCH_SEPARATOR_CHAR = "§";
		
		protected bool _viewOnly = false; //Si può decidere di creare un Message solo per visualizzarlo, occorre tenerne conto in alcune sub di Message come per esempio Validate

		/// <summary>
		/// LocalCode is compared with string.Equals, which is ordinal and case-sensitive.
		/// </summary>
		public bool Equals(Message message) {
			if (message == null) {
				return false;
			}
			if (this.Type.Equals(message.Type) && this.LocalCode.Equals(message.LocalCode)) {
				return true;
			} else {
				return false;
			}
		}

		public bool Equals(IEntity entity) {
			if (entity == null) {
				return false;
			}
			bool result = false;
			try {
				// For any IEntity that is not a Message, such as a UserAccount, the cast throws
				// InvalidCastException, which is caught and becomes false.
				Message message = (Message)entity;
				if (this.Type.Equals(message.Type) && this.LocalCode.Equals(message.LocalCode)) {
					result = true;
				} else {
					result = false;
				}
			} catch (InvalidCastException) {
				result = false;
			} 
			return result;
		}
	}
}
