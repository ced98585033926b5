/*
 * Implementers hand out a TurnTable through getInstance, the interface's only member.
 */
using UnityEngine;

public interface TurnTable {

	TurnTable getInstance();
}
