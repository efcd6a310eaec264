using System;

using com.renvonix.executive.locale;

namespace com.renvonix.net.collaboration
{
	// COMMENT-net_public_V2.1.1 01
	// COMMENT-net_public_V2.1.1 01B, modified this class declaration
	/// <summary>The base class for the exception group where combinations of the following designations occur:
	/// <br><b>session can continue or must cancel. </b></br>
	/// <br><b>error message is internal or user. </b></br></summary>
	/// <seealso cref="CollaborationUserException">
	/// </seealso>
	public class CollaborationException : LException
	{

	/// <summary>Initial offering. </summary>
	//**//BaseCollaborationException.bce00
	public CollaborationException(LStringWithArguments message) : base(message) {

	}

	//**//BaseCollaborationException.bce00b
	public CollaborationException(LString message) : base(message) {

		}

	//**//BaseCollaborationException.bce00c
	public CollaborationException(String message, bool isResourceID) : base(message, isResourceID) {

	}

	//**//BaseCollaborationException.bce$97
	public override Object MemberwiseClone() {
			return base.MemberwiseClone();
		}
	}
}
