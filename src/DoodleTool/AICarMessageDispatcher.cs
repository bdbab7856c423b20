/*
 * Delivers Telegram messages to AI cars, either at once or after a delay measured against Unity's
 * Time.time. Immediate telegrams go straight to every registered car the telegram reports itself
 * for. Delayed ones are kept in a set with a dispatch time, and calling dispatchDelayedMessages
 * each frame delivers those that are due. Both paths read the car list from AICarManager into one
 * shared static buffer.
 */
using UnityEngine;

using System.Collections.Generic;
namespace DoodleTool
{
public class AICarMessageDispatcher
{
	        public const float MSG_IMMEDIATELY = 0;
			public const int ALLENTITY = -1;
	
			private HashSet<Telegram> mPriority;
			
			
			private static AICarMessageDispatcher sInstance;
			
			private AICarMessageDispatcher ()
			{
				this.mPriority = new HashSet<Telegram>();
                tmp = new List<AICarController>();
			}
			
			public static AICarMessageDispatcher getInstance()
			{
				if (AICarMessageDispatcher.sInstance==null){
					AICarMessageDispatcher.sInstance = new AICarMessageDispatcher();
				}
				return AICarMessageDispatcher.sInstance;
			}
			private void discharge (AICarController receiver, Telegram telegram)
			{
				receiver.handleMessage (telegram);
			}
			#region 分发信息
			/*
			 * sender 和 receiver 是实体的id数值。MessageType是一个enum类型
			 * ，extraInfo是一个数据指针。
			 * delay = 0d 说明消息不是延时的，是立刻发出去的
			 * */
			public void dispatchMessage ( float delay, int sender,
			                              int receiver, MessageType type, object extraInfo)
			{
				Telegram telegram = new Telegram (delay, 
				                                  sender, receiver, type, extraInfo);
				
				// Zero or negative delay sends to the receiver (every car for ALLENTITY) right away.
				if (delay <= MSG_IMMEDIATELY) {
					dischargeAll(telegram);
				} else {
					float currentTime = Time.time;
					// Example: a delay of 2 at Time.time 10 gives dispatchTime 12, so the telegram
					// is delivered by the first flush at which Time.time has reached 12.
					telegram.dispatchTime = currentTime + delay;
					this.mPriority.Add (telegram);
				}
			}

            private void dischargeAll(Telegram telegram)
            {
                AICarManager.getInstance().getAllEntity(tmp);
                foreach (AICarController x in tmp)
                {
                    // Telegram.isFor decides on each car's transform which cars receive the
                    // message; the receiver value is not matched against ids here.
                    if (telegram.isFor(x.transform))
                    {
                        discharge(x, telegram);
                    }
                }

            }

            private bool removeCondition(Telegram telegram)
            {
                float time = Time.time;
                // Returning true tells HashSet.RemoveWhere to drop the telegram once it has been
                // delivered; a telegram still in the future returns false and stays.
                bool toKeep = telegram.dispatchTime > time;
                if (toKeep)
                {
                    return false;
                }

                // Receivers are driver numbers, as the senders give them.
                dischargeAll(telegram);

                return true;
            }

            /*
			 * 必须在每帧里更新延时信息，而且此时已经把该发的都发出去，也可以
			 * 在这里能够维持code的minimalistic and clean
			 */

		    public void dispatchDelayedMessages()
			{

                // Each due telegram is delivered inside the predicate, so delivery and removal
                // happen in one pass over the set.
                mPriority.RemoveWhere(removeCondition);
              
			}

            private static List<AICarController> tmp;
			#endregion
}
}
