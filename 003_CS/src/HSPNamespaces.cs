// Namespaces of the HSP Unity base libraries that the game names in its using directives; nothing in them is used.
namespace HSPUnity_Base { }
namespace HSPLineWrapper { }
