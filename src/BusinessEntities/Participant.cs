using System;

namespace PrireNor.PM.BusinessEntities
{
	public enum ParticipantType
	{
		Entity, Role
	}

	/// <summary>
	/// An organisation or a person that takes part in the processes.
	/// </summary>
	public class Entity
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A role that takes part in the processes.
	/// </summary>
	public class Role
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A participant of the project: an entity or a role, as ParticipantType says.
	/// </summary>
	public class Participant
	{
		public string Id { get; set; } = Guid.NewGuid().ToString();
		public ParticipantType ParticipantType { get; set; }
		public Entity EntityRef { get; set; }
		public Role RoleRef { get; set; }
		public string Documentation { get; set; }
	}
}
