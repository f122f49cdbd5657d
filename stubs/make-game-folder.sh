#!/usr/bin/env bash
# A blank stand-in for the game's folder, not the game: it lays out DIR with a blank Biohazard.exe
# and the randomizer's folder DIR/rnd inside it, holding zero-filled room files, sound tables,
# .wav files that hold their own names, and the empty working folders. Start a randomizer from
# DIR/rnd. Usage: make-game-folder.sh DIR
set -eu
dir=$1
rnd=$dir/rnd
rooms="1000 1001 1010 1011 1020 1021 1030 1031 1040 1041 1050 1051 1060 1061 1070 1080 1081 1090
1091 10A0 10A1 10B0 10B1 10C0 10C1 10D1 10E0 10E1 10F0 10F1 1110 1111 1120 1121 1130 1140 1141 1151
1170 1171 1180 1181 11A1 11B1 2010 2011 2020 2021 2031 2041 2050 2051 2070 2071 2090 2091 20A0 20A1
20B0 20B1 20D0 20D1 20E0 20E1 20F0 20F1 2100 2101 2110 2120 2121 3000 3001 3011 3020 3021 3040 3041
3050 3051 3060 3061 3081 3090 3091 30A0 30A1 30B0 30B1 30C0 30C1 30D0 30D1 30E0 30E1 30F0 30F1 4000
4001 4010 4011 4020 4021 4030 4031 4040 4041 4050 4051 4060 4061 4070 4071 4080 4081 4091 40A0 40B0
40B1 40C0 40C1 40D0 40D1 40E1 40F0 4100 4101 5001 5010 5011 5021 5030 5031 5040 5041 5051 5060 5061
5070 5071 5081 5090 50A0 50A1 50B0 50B1 50C0 50C1 50E0 50E1 50F0 5100 5120 5121 5130 5131 5140 5141
5151 6001 6010 6021 6040 6041 6051 6080 6081 6090 6091 60A0 60A1 60B0 60B1 60C1 60E1 60F1 6111 6121
6141 6171 6180 6181 6190 6191 61A0 61B1 7010 7020 7040 7070 7071 7091 70A1 70B1 70C0 70C1 70D1 70F1
7101 7121 7130 7131 7140 7141 7150 7151 7160 7161 7170 7171 7180 7181 7190 7191 71A0 71A1 71B0 71B1
71C0 71C1"
tables="101 103 104 108 10A 10B 10E 111 112 117 11A 201 202 204 207 20E 210 300 301 302 304 308 309
30B 30C 30D 400 401 404 407 408 40B 40E 503 505 509 50C 50F 510 604 608 609 60A 60B 61A 701 702 704
707 70C 713 714 716 71A 71B 71C"

mkdir -p "$rnd/rndData/tables" "$rnd/rndData/voice" "$rnd/OST/1" "$rnd/OST/2"
for f in vData Voice bgmData1 bgmData2 Sound; do mkdir -p "$rnd/$f"; done
head -c 900000 /dev/zero > "$dir/Biohazard.exe"
head -c 900000 /dev/zero | tr '\0' '\377' > "$rnd/rnd.dat"
for id in $rooms; do
    mkdir -p "$rnd/rndData/Stage${id:0:1}"
    truncate -s 300000 "$rnd/rndData/Stage${id:0:1}/ROOM$id.RDT"
done
for t in $tables; do
    { printf '<Sound>'; for i in 1 2 3 4 5 6 7 8 9 10; do printf '<Entry>e%s</Entry>' $i; done; printf '</Sound>\n'; } > "$rnd/rndData/tables/room_$t.xml"
done
for n in v01 v02 v03 v04 v05; do echo $n > "$rnd/rndData/voice/$n.wav"; done
for n in a1 a2 a3 a4; do echo $n > "$rnd/OST/1/$n.wav"; done
for n in b1 b2 b3; do echo $n > "$rnd/OST/2/$n.wav"; done

# The code names one file in several cases, as Windows allows; links join each pair here.
cp -r "$rnd/rndData/Stage"? "$rnd/rndData/tables" "$rnd/"
for s in 1 2 3 4 5 6 7; do
    ln -s "Stage$s" "$rnd/stage$s"
    for f in "$rnd/Stage$s"/ROOM*.RDT; do f=${f##*/}; ln -s "$f" "$rnd/Stage$s/room${f:4:4}.rdt"; done
done
ln -s Voice "$rnd/voice"
ln -s Biohazard.exe "$dir/biohazard.exe"
