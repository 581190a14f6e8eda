// Stand-in for the namespaces UnityScript.Lang (the engine's UnityScript runtime) and StartApp (the
// StartApp ad SDK). The scripts import them and use nothing of them; a namespace with no types
// satisfies a using only inside the same compilation, so the scripts' library compiles this file.
namespace UnityScript.Lang { }
namespace StartApp { }
