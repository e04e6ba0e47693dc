/*
 * Picks four different display names at random from a fixed list. Indices are drawn with
 * Random.Range and redrawn while already chosen, then mapped to names.
 */
using UnityEngine;
using System.Collections.Generic;

public class NameSystem{

	public NameSystem(){
	}

	public string[] findName(){

		string[] names = {
			"ハルト",
			"シオン",
			"エリス",
			"シーラ",
			"EC2",
			"Route",
			"アキト",
			"リン",
			"楓",
			"アイ",
			"サクラ",
			"ユエ",
			"かほ",
			"メグミ",
			"アオイ",
			"スバル",
			"きょうすけ",
			"もみじ",
			"パティ",
			"ユーリ",
			"ミラージュ",
			"アーレン",
			"サリオン",
			"アイシャ",
			"デコース",
			"函南",
			"リサ",
			"玲奈",
			"渚",
			"ウェルト",
			"Mono",
			"dotnet",
			"アパッチ",
			"tomcat7",
			"エリザベス",
			"ラインハルト",
			"シュレーゲル",
			"ナナシ",
			"ギース",
			"エスト",
			"ルナ",
			"ユーシェ",
			"セツナ",
			"かずさ",
			"カレン",
			"みなも",
			"ひなた",
			"かすみ",
			"しおん",
			"リョーコ",
			"ぞめ",
			"アスセナ",
			"トール",
			"リーン",
			"カステラ",
			"みぃー",
			"ぱせり",
			"ステラ",
			"けやき",
			"カニミソ",
			"ヴェルスパー",
			"アトリ",
			"こずえ",
			"ユイリー",
			"ツヴァイ",
			"雪希",
			"luna",
			"アリス",
			"Iglet",
			"ソラ",
			"GIGI",
			"ネーヤ",
			"ブリッジ",
			"レア",
			"リィア",
			"ココア",
			"ミヤ",
			"ソルティ",
			"カク",
			"ノワール",
			"葵",
			"マングース",
			"yukino",
			"ほてぷ"
		};
		
		//被らないようにしよう
		List<int> rand = new List<int>();
		rand.Clear();
		for( int i = 0; i < 4; i++ ){
			// The integer overload excludes its upper bound, so r always indexes the array. The
			// retry loop can end only because the list holds at least four names.
			int r = Random.Range( 0, names.Length );
			while( isList( rand , r ) ){
				r = Random.Range( 0, names.Length );
			}
			rand.Add( r );
		}
		
		string[] retnames = { names[rand[0]], names[rand[1]], names[rand[2]], names[rand[3]] };
		return retnames;
	}
	
	/// <summary>
	/// Linear search over the indices chosen so far, which number four at most.
	/// </summary>
	private bool isList( List<int> list, int rand ){
		foreach (int i in list) {
			if( i == rand ){
				return true;
			}
		}
		return false;
	}
}
