/*
 * Lets .NET serialization store a Vector3 as three floats named x, y and z, and rebuild it from
 * them.
 */
using System.Runtime.Serialization;
using UnityEngine;

public class Vector3SerializationSurrogates : ISerializationSurrogate
{
    public void GetObjectData(object obj,SerializationInfo info, StreamingContext context)
    {
        Vector3 v3 = (Vector3)obj;
        info.AddValue("x",v3.x);
        info.AddValue("y",v3.y);
        info.AddValue("z",v3.z);
    }

    public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
    {
        Vector3 v3 = (Vector3)obj;
        v3.x = (float)info.GetValue("x", typeof(float));
        v3.y = (float)info.GetValue("y", typeof(float));
        v3.z = (float)info.GetValue("z", typeof(float));
        // Vector3 is a struct, so the cast made a copy; returning it is what hands the filled
        // values back.
        return v3;
    }
}
