/*
 * Adds a settable Data property of type IdnBizdirlibComUserData to the partial IdnBizdirlibComUser
 * class.
 */
namespace Obsalin
{
    public partial class IdnBizdirlibComUser
    {
        public IdnBizdirlibComUserData Data { get; set; }
    }
}
