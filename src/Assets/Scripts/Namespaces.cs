// using だけで参照されている名前空間（型は持たない）

namespace FennefenChallenge2019.Systems {}
namespace FennefenChallenge2019.Systems.Resource {}
namespace FennefenChallenge2019.Systems.Battle {}
namespace FennefenChallenge2019.Systems.UI {}
namespace FennefenChallenge2019.Utility {}
namespace FennefenChallenge2019.Utility.Sound {}
namespace FennefenChallenge2019.Utility.AssetBundle {}
namespace FennefenChallenge2019.Utility.XML {}

namespace Effect {}
namespace Param {}
namespace Girl {}
