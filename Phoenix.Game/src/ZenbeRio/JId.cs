/*
 * Splits a node@domain/resource string into three parts and rebuilds it in ToString. Equals
 * compares all three parts, while BareEquals compares only node and domain. A string converts
 * implicitly through the constructor, and the hash comes from the rebuilt string.
 */
using System;

namespace ZenbeRio
{
    public class JId
    {
        public string Node { get; private set; }
        public string Domain { get; private set; }
        public string Resource { get; private set; }

        public JId(string rawJId)
        {
            var atIdx = rawJId.IndexOf('@');
            var slashIdx = rawJId.IndexOf('/');

            // With no '@', atIdx is -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
            Node = rawJId.Substring(0, atIdx);
            if (slashIdx == -1)
            {
                Domain = rawJId.Substring(atIdx + 1);
                Resource = "";
            }
            else
            {
                Domain = rawJId.Substring(atIdx + 1, slashIdx - atIdx - 1);
                // A trailing slash, as in "a@b/", leaves Resource empty, and ToString then drops
                // the slash.
                Resource = (slashIdx + 1) < rawJId.Length ? rawJId.Substring(slashIdx + 1) : "";
            }
        }

        public static implicit operator JId(string rawJId)
        {
            return new JId(rawJId);
        }

        public override string ToString()
        {
            return Node + "@" + Domain + (string.IsNullOrEmpty(Resource) ? "" : "/" + Resource);
        }

        public override bool Equals(object obj)
        {
            if (obj is JId)
            {
                var jid = obj as JId;
                return BareEquals(jid) && Resource == jid.Resource;
            }
            // Any other object falls back to object.Equals, which is reference equality.
            return base.Equals(obj);
        }

        public bool BareEquals(JId jid)
        {
            return Node == jid.Node && Domain == jid.Domain;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
