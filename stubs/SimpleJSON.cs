// Stand-in for SimpleJSON: NotificationManager only names the namespace.
namespace SimpleJSON
{
}
