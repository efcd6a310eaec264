/*
 * Accumulates the users, roles and team names that could not be resolved, so that one exception
 * reports all of them. Callers construct it, add each missing principal, then read the principals
 * back as enumerations or counts. The base constructor always receives the same fixed message key.
 */
namespace com.renvonix.admin
{
	using LException							= com.renvonix.executive.locale.LException;
	using User									= com.renvonix.utils.User;

	using HashSet								= com.fenvovio.jgl.HashSet;

	public class PrincipalsNotFoundException	: LException
	{
		/*=====================================================================*/
		private readonly HashSet userSet;
		private readonly HashSet roleSet;
		private readonly HashSet teamSet;

		/*=====================================================================*/
		public PrincipalsNotFoundException() : base("DOM_ONE_OR_MORE", true)
		{
			// The sets start empty, so principalCount is 0 until something is added; a caller can
			// test that before throwing.
			userSet				= new HashSet();
			roleSet				= new HashSet();
			teamSet				= new HashSet();
		}

		public virtual void addUser(User user)
		{
			userSet.add(user);
		}

		public virtual java.util.Enumeration users()
		{
			return this.userSet.elements();
		}

		public virtual void addRole(Role role)
		{
			roleSet.add(role);
		}

		public virtual java.util.Enumeration roles()
		{
			return this.roleSet.elements();
		}

		public virtual void addTeam(string team)
		{
			teamSet.add(team);
		}

		public virtual java.util.Enumeration teams()
		{
			return this.teamSet.elements();
		}

		public virtual int principalCount()
		{
			// This is the sum of the three set sizes, so 2 users, 1 role and 0 teams give 3. A
			// team name and a role in that team count separately.
			return userCount() + roleCount() + teamCount();
		}

		public virtual int userCount()
		{
			return this.userSet.size();
		}

		public virtual int roleCount()
		{
			return this.roleSet.size();
		}

		public virtual int teamCount()
		{
			return this.teamSet.size();
		}
	}

}
