/*
 * Holds a public IP string and an array of allowed index names.
 */
namespace Core
{
   public  class AuthorizeModel
    {
       public string PubIp { get;  set; }
       public string[] AllowedIndicesList { get; set; }
    }
}
