/*
 * Holds the authorization image address in SpriteAuth, replaced on every UpdateVm call.
 */
using UnityEngine;

public class VmWxAuth : VmBase
{
    public VmString SpriteAuth = new VmString();

	public VmWxAuth() {
	}

	public void UpdateVm(string authUrl){
		SpriteAuth.Value = authUrl;
	}
}
