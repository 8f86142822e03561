/// <summary>
/// Holds a named message with an optional body object and an optional type string, both given at
/// construction. The name cannot change afterwards, but the body and type can be replaced. toString
/// prints all three on separate lines and writes "null" for a missing body or type.
/// </summary>
public class Notification
{
    private string name;
    private string type;
    private object body;

    public Notification(string name, object body = null, string type = null)
    {
        this.name = name;
        this.body = body;
        this.type = type;
    }

    public string getName()
    {
        return name;
    }

    public void setBody(object body)
    {
        this.body = body;
    }

    public object getBody()
    {
        return body;
    }

    public void setType(string type)
    {
        this.type = type;
    }

    public string getType()
    {
        return type;
    }

    public string toString()
    {
        string msg = "Notification Name: " + getName();
        msg += "\nBody:" + (body == null ? "null" : body.ToString());
        msg += "\nType:" + (type == null ? "null" : type);
        return msg;
    }
}
