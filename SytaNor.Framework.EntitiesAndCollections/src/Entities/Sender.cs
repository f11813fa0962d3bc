using System;

using System.Security.Cryptography;




namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// La classe Sender memorizza le corrette informazioni del mittente
	/// per un determinato tipo di messaggio. Dovrà necessariamente ereditare
	/// dalla classe Sender reale.
	/// </summary>
    public abstract class Sender : ISender, IEntity
    {
		#region Constructors
		protected Sender() { }
		#endregion
		#region Properties
		#endregion
		#region Interface ISender
		/// <summary>
		///     Il tipo dell'istanza ISender, con cui identificarlo in modalità
		///     accurata di tipo-mutation
		/// </summary>
		public virtual UserType Type { get { return UserType.Sender; } }

		/// <summary>
		///     Il tipo di messaggio associato al mittente
		/// </summary>
		public abstract MessageType SenderMessageType
		{
			get;
		}


		/// <summary>
		///     Controlla se due mittenti di messaggi sono uguali o no
		///     Rappresenta la query-semantic tra due entity Sender
		/// </summary>
		/// <param name="entity"></param>
		public abstract bool Equals(IEntity entity);

		/// <summary>
		///     Controlla se i dati all'interno del mittente sono corretti
		///     e valorizzazti correttamente (best-practice)
		/// </summary>
		public abstract Validation IsValid();
		#endregion
    }
}
