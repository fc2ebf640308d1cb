/*
 * Wraps a directory user record in a single property named data.
 */
namespace Obsalin
{
    public partial class IdnBizdirlibComUser
    {
        public IdnBizdirlibComUserData data { get; set; }   
    }
}
