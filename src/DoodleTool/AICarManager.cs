/*
 * Holds one lazily created registry of AI cars, keyed by each car's getID() value. Cars are added
 * and removed by id or by reference, and callers can read one car or copy all of them into a list.
 */
using UnityEngine;

using System.Collections.Generic;

namespace DoodleTool
{
public class AICarManager
{
	private  Dictionary<int, AICarController> mEntityMap;
    private static AICarManager sEntityManager;

	private AICarManager ()

	{
		    this.mEntityMap = new Dictionary<int, AICarController>();
	}
	
	public static AICarManager getInstance()
	{
		if (AICarManager.sEntityManager==null){
			AICarManager.sEntityManager = new AICarManager ();
		}
		return AICarManager.sEntityManager;
	}

	public void registerEntity(AICarController aiCarController)
	{
	    // Dictionary.Add throws if a car with the same ID is already registered.
	    mEntityMap.Add(aiCarController.getID(),aiCarController);
	}
	public void removeEntity(int id)
	{
		mEntityMap.Remove(id);
	}
    public void removeEntity(AICarController carController)
    {
        mEntityMap.Remove(carController.getID());
    }

	public AICarController getEntityFromId(int id)
	{
		// The indexer throws KeyNotFoundException for an id that was never registered or has been
		// removed.
		return this.mEntityMap[id];
	}

    public void getAllEntity(List<AICarController> container)
    {
        // The caller's list is cleared first, so afterwards it holds only the cars registered now.
        container.Clear();
        foreach (AICarController x in mEntityMap.Values)
        {
            container.Add(x);
        }
    }
}
}
