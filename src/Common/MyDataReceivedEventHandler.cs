/*
 * Declares the callback signature used to pass a received byte buffer.
 */
namespace CalvaTo.Common {

    public delegate void MyDataReceivedEventHandler(object sender, byte[] data);

}
