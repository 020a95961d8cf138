/*
 * Sends text messages to MSMQ queues named by format name. Each send opens a MessageQueue, posts
 * one Message with msg as its body, and disposes the queue through using. The SendMessageToQueue
 * wrappers catch failures and report them as false, with the exception text in result where there
 * is one. The queue name and the UseTraceMSMQ switch can come from app settings.
 */
using System;
using System.Messaging;

namespace SHARE.Utility
{
	/// <summary>
	///** 功能描述： MSMQ的Agent，傳送MSMQ訊息。
	///** 檔案代碼： MSMQAgent
	/// </summary>
	public class MSMQAgent
	{
        
		public MSMQAgent()
		{
		}
        
        /// <summary>
        ///** 功能描述： 傳送MSMQ
        ///** 輸入參數： msg：要傳送的字串
        ///** 輸出參數:result: 回傳取得成功或失敗的result
        ///** 返 回 質： True 取得成功 / False 取得失敗
        /// </summary>
		public static bool SendMessageToQueue(string msg,ref string result)
		{
			result=string.Empty; 
            
            // Read from the QueueFormatName app setting before the try block.
            string queueName = System.Configuration.ConfigurationSettings.AppSettings["QueueFormatName"];
            
            try
			{
				SendMessage(msg,queueName);
				// On success, result holds "sent to ", the queue name, a space, a newline and then
				// the message itself.
				result="sent to "+queueName+" \n" + msg;
				return true;
			}
			catch(Exception ex)
			{
				result=ex.Message;
				return false;
			}
		}
        
		/// <summary>
		///** 功能描述： 傳送MSMQ
		///** 輸入參數： msg：要傳送的字串
		///** 輸出參數:result: 回傳取得成功或失敗的result
		///** 返 回 質： True 取得成功 / False 取得失敗
		/// </summary>
		public static bool SendMessageToQueue(string msg, string QueueName , ref string result)
		{
			result=string.Empty; 

			try
			{
				SendMessage(msg,QueueName);
				result="sent to "+QueueName+" \n" + msg;
				return true;
			}
			catch(Exception ex)
			{
				result=ex.Message;
				return false;
			}
		}
		/// <summary>
		/// This variant has no result string: any exception from the send becomes false, and its
		/// text is discarded.
		/// </summary>
		public static bool SendMessageToQueue(string msg, string QueueName)
		{
            try
            {
                SendMessage(msg, QueueName);
                return true;
            }
            catch
            {
                return false;
            }
		}

		#region 傳送訊息Agent
		/// <summary>
		/// 傳送訊息Agent
		/// </summary>
		private string SendMessageToQueueAgent(string msg)
		{
            string result = string.Empty; 
            string UseTraceMSMQ = System.Configuration.ConfigurationSettings.AppSettings["UseTraceMSMQ"];
            string QueueName = System.Configuration.ConfigurationSettings.AppSettings["QueueFormatName"];
            
            try
            {
                // Sending happens only when UseTraceMSMQ is exactly "1". Either way result gets
                // the same "sent to" text, and only an exception replaces it with the error
                // message.
                if ( UseTraceMSMQ == "1") SendMessage(msg, QueueName);
                
                result = "sent to " + QueueName + " \n" + msg;
                
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
    
		}


        /// <summary>
		/// 傳送訊息Agent
		/// </summary>
		public string SendMessageToQueueAgent(string msg, string Label, string QueueFormatName, string UseTraceMSMQ)
		{
			string result=string.Empty; 

			try
			{
				// This SendMessage overload takes the label first, then the body, then the queue.
				if ( UseTraceMSMQ == "1") SendMessage(Label,msg ,QueueFormatName);
				result="sent to " + QueueFormatName +" \n" + msg; 
			}
			catch(Exception ex)
			{
				result=ex.Message;
			}
			return result;

		}
		#endregion

        /// <summary>
        /// 傳送訊息Agent by FEOI
        /// </summary>
        public static void SendMessageByFEOI(string Label, string msg, string remoteQueueFormatName)
        {
            // Same steps as the three-argument SendMessage: the body is msg and the label is
            // Label, sent to the queue at remoteQueueFormatName.
            using (MessageQueue remoteQueue = new MessageQueue(remoteQueueFormatName))
            {
                Message msg1 = new Message(msg);
                msg1.Label =Label;
                remoteQueue.Send(msg1);
            }
        }


                
		/// <summary>
		/// 傳送訊息
		/// </summary>
		public static void SendMessage(string msg, string remoteQueueFormatName)
		{
            using (MessageQueue remoteQueue = new MessageQueue(remoteQueueFormatName))
            {
                Message msg1 = new Message(msg);
                // No label is set here, and exceptions reach the caller.
                remoteQueue.Send(msg1);
            }
		}

		public static void SendMessage(string Label, string msg, string remoteQueueFormatName)
		{
			using (MessageQueue remoteQueue = new MessageQueue(remoteQueueFormatName))
			{
				Message msg1 = new Message(msg);
				msg1.Label = Label;
				remoteQueue.Send(msg1);
			}
		}

    }
}
