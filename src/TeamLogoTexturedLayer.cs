/*
 * Pairs one decal layer of a team logo with its loaded texture.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TeamLogoTexturedLayer
{
	public DecalLayer decalLayer;
	public Texture2D texture;
}
