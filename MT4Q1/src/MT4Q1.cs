/*
 * Demonstrates publish-subscribe: a Subscriber attaches its handler to a Publisher's event when it
 * is constructed, and Publish raises that event with a PubsArgs message, which the handler writes
 * to the console. Main must create the subscriber before calling Publish, or nothing prints.
 */
using System;
namespace MT4Q1
{
    public class PubsArgs : EventArgs
    {
        string msg_;
        public string msg
        {
            get { return msg_; }
            set { msg_ = value; }
        }
    }

    public class Publisher
    {
        public delegate void SomeEvent(object sender, PubsArgs pa);
        public event SomeEvent anEvent = null;
        public void Publish()
        {
            PubsArgs pa = new PubsArgs();
            pa.msg = "a notification msg";
            // With no handlers attached the event is null, and invoking it without this check
            // would throw NullReferenceException.
            if (anEvent != null)
                anEvent(this, pa);
        }
    }

    public class Subscriber
    {
        public Subscriber(Publisher pub)
        {
            // Attaching here means this handler runs on every later Publish call on this
            // publisher.
            pub.anEvent += this.myEventHandler;
        }
        public void myEventHandler(object sender, PubsArgs pa)
        {
            Console.Write("\n  {0}", pa.msg);
        }
    }
    class Program
    {
        static void Main(string[] args)
        {
            Publisher pub = new Publisher();
            Subscriber sub = new Subscriber(pub);
            pub.Publish();
            Console.Write("\n\n");
        }
    }
}
