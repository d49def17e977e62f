// Stand-ins for the Parse and Google Play Games plug-ins (see README): the game's scripts import
// these namespaces and call nothing of them.
namespace Parse { }
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
