/*
 * Placeholder with op code 0 for unknown packets; clone returns the same instance, since it holds
 * no data.
 */
namespace Assets.Scripts.multiplayer
{
	internal class NOPMessage : EventMessage
	{
		public NOPMessage () : base(0)
		{
		}

		public override GameMessage clone ()
		{
			return this;
		}

 	}
}
