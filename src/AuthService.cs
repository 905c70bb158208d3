/*
 * Declares the asynchronous contract for obtaining an authentication token as a string.
 */
using System.Threading.Tasks;


namespace Slouch
{
    public interface AuthService 
    {
        Task<string> getAuthToken();
    }
}
